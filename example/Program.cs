/*
 * Drives the game from a text console: it sets a 1024 x 768 screen, registers the scene builders,
 * builds Splash, then reads one command per line and turns it into host frames. A tap becomes two
 * frames and a drag three, each carrying one touch from At. Wait runs touch-free frames for a span
 * of game time. Show prints what the current scene holds, read from the live objects, the last GUI
 * boxes and the drawn lines, mapped to pixels through the main camera. The loop ends on quit, at
 * end of input, or once the game calls Application.Quit.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Vectrosity;

/// <summary>
/// The start: the host's part that Unity plays for the game. It sets the screen, registers the scene
/// builders, loads Splash and runs frames, reading typed touches from standard input.
/// </summary>
public static class Program
{
	public static void Main()
	{
		// The camera's aspect, the pixel mappings in Show and the help text's coordinates all read
		// this size.
		Screen.SetResolution(1024, 768, true);
		// Builders must be in Host.Scenes before Host.Start looks the name up; an unregistered
		// name loads an empty scene.
		Scenes.Register();
		Host.Start("Splash");
		string line;
		// QuitRequested is tested before reading, so after the game quits no further line is
		// consumed.
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			Console.WriteLine("> " + line.Trim());
			// A word that is not a number becomes NaN rather than being dropped, so the argument
			// count checked below still matches what was typed; invariant culture makes "1.5"
			// parse the same everywhere.
			float[] n = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : float.NaN).ToArray();
			if (words[0] == "quit")
				return;
			// Commands match on name and argument count, so "tap 10" falls to the help line. For
			// example, "wait 1" runs Round(1 / 0.02) = 50 frames.
			if (words[0] == "tap" && n.Length == 2)
				Tap(n[0], n[1]);
			else if (words[0] == "drag" && n.Length == 4)
				Drag(n[0], n[1], n[2], n[3]);
			else if (words[0] == "wait" && n.Length == 1)
				Host.Run(n[0]);
			else if (words[0] == "show")
				Show();
			else
				Console.WriteLine("commands: tap X Y | drag X1 Y1 X2 Y2 | wait S | show | quit  (pixels from the bottom left of 1024 x 768)");
		}
	}

	/// <summary>
	/// Every touch uses finger 0, so the frames of one tap or drag read as the same finger.
	/// </summary>
	static Touch At(float x, float y, TouchPhase phase)
	{
		return new Touch { fingerId = 0, position = new Vector2(x, y), phase = phase };
	}

	/// <summary>A touch that begins and, a frame later, ends at one screen pixel.</summary>
	public static void Tap(float x, float y)
	{
		// Only the Began frame hit-tests colliders and sends OnMouseDown; the Ended frame follows
		// as a separate frame.
		Host.Frame(At(x, y, TouchPhase.Began));
		Host.Frame(At(x, y, TouchPhase.Ended));
	}

	/// <summary>A touch that begins at the first point, moves to the second and ends there.</summary>
	public static void Drag(float x1, float y1, float x2, float y2)
	{
		// The move lands in one step: scripts see a single Moved touch jumping straight to the end
		// point.
		Host.Frame(At(x1, y1, TouchPhase.Began));
		Host.Frame(At(x2, y2, TouchPhase.Moved));
		Host.Frame(At(x2, y2, TouchPhase.Ended));
	}

	/// <summary>
	/// For example, with the camera at x 0, y 0 and orthographic size 5, world (0, 0) maps to (512,
	/// 384).
	/// </summary>
	static string Pixel(Vector3 world)
	{
		Vector3 p = Camera.main.WorldToScreenPoint(world);
		return "(" + Mathf.RoundToInt(p.x) + ", " + Mathf.RoundToInt(p.y) + ")";
	}

	/// <summary>Prints the scene and what the screen shows, with screen positions, and the letter grid as rows.</summary>
	public static void Show()
	{
		Console.WriteLine("in " + Application.loadedLevelName + ":");
		// Every position below goes through the main camera, so without one only the scene name is
		// printed.
		if (!Camera.main)
			return;
		var cells = new List<DynamicText>();
		foreach (DynamicText text in UnityEngine.Object.FindObjectsOfType<DynamicText>()) {
			// One-letter texts on letter tiles are grid cells; they are kept for the grid printed
			// last instead of being listed one by one.
			if (text.GetComponent<LetterToggleScript>() && text.GetText().Length == 1) {
				cells.Add(text);
				continue;
			}
			string look = text.color.Equals(Color.yellow) ? ", yellow" : text.color.a < 0.5f ? ", faded" : "";
			if (text.GetText().Length > 0)
				Console.WriteLine("  text \"" + text.GetText().Replace("\n", " / ") + "\" at " + Pixel(text.transform.position) + look);
		}
		// These are the boxes of the last OnGUI pass; each centre is turned into a world point and
		// back so it prints like the other positions.
		foreach (KeyValuePair<Rect, string> box in GUI.boxes)
			Console.WriteLine("  box \"" + box.Value + "\" at " + Pixel(Camera.main.ScreenToWorldPoint(box.Key.center)));
		foreach (Collider c in UnityEngine.Object.FindObjectsOfType<Collider>())
			if (!c.GetComponent<LetterToggleScript>())
				Console.WriteLine("  tap " + c.gameObject.name + " at " + Pixel(c.transform.position));
		// A screenRect is already in pixels, so no camera mapping is needed; a fully transparent
		// picture is skipped.
		foreach (GUITexture t in UnityEngine.Object.FindObjectsOfType<GUITexture>())
			if (t.color.a > 0) {
				Rect r = t.screenRect;
				Console.WriteLine("  picture " + t.gameObject.name + " at (" + Mathf.RoundToInt(r.center.x) + ", " + Mathf.RoundToInt(r.center.y) + "), "
					+ Mathf.RoundToInt(r.width) + " x " + Mathf.RoundToInt(r.height));
			}
		// Sprites with a collider were already listed as tap targets.
		foreach (SpriteRenderer s in UnityEngine.Object.FindObjectsOfType<SpriteRenderer>())
			if (!s.GetComponent<Collider>())
				Console.WriteLine("  picture " + s.gameObject.name + " at " + Pixel(s.transform.position));
		// A line named "line" prints as a strike-through and any other as a highlight, from its
		// first point to its last.
		foreach (VectorLine l in VectorLine.drawnLines)
			if (l.active && l.color.a > 0 && l.name != "Grid" && l.name != "outline")
				Console.WriteLine("  " + (l.name == "line" ? "strike-through" : "highlight") + " from " + Pixel(l.points3[0]) + " to " + Pixel(l.points3[l.points3.Length - 1]));
		foreach (ParticleSystem p in UnityEngine.Object.FindObjectsOfType<ParticleSystem>())
			if (p.isPlaying)
				Console.WriteLine("  stars played at " + Pixel(p.transform.position));
		GameObject music = GameObject.FindGameObjectWithTag("music");
		if (music)
			Console.WriteLine("  music " + (music.GetComponent<AudioSource>().isPlaying ? "playing" : "stopped"));
		if (cells.Count == 0)
			return;
		// The grid as rows, top to bottom; a hinted letter stands in brackets.
		var rows = cells.GroupBy(c => Mathf.RoundToInt(Camera.main.WorldToScreenPoint(c.transform.position).y)).OrderByDescending(g => g.Key).ToList();
		// Rows group on rounded screen y, so a cell lands in a row only if its y rounds to the
		// same pixel; the column header comes from the top row.
		Console.WriteLine("  grid, columns at x " + string.Join(" ", rows[0].OrderBy(c => c.transform.position.x)
			.Select(c => Mathf.RoundToInt(Camera.main.WorldToScreenPoint(c.transform.position).x))) + ":");
		// The y is padded to three characters so the rows line up.
		foreach (IGrouping<int, DynamicText> row in rows)
			Console.WriteLine("    y " + row.Key.ToString().PadLeft(3) + ":  " + string.Join("   ", row.OrderBy(c => c.transform.position.x)
				.Select(c => c.color.Equals(Color.yellow) ? "[" + c.GetText() + "]" : " " + c.GetText())));
	}
}
