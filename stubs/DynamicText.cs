// Stand-in for the DynamicText text renderer: it holds the text (in textSB), colour, size, alignment
// and anchor that the scripts give it, and a box for its text. Nothing is drawn.
using System.Text;
using UnityEngine;

public enum DynamicTextAnchor { SCALE_TO_FIT_LINES }

public class DynamicText : MonoBehaviour
{
	// A field, as in the original: the scripts set color.a on it.
	public Color color = Color.white;
	public float size = 1;
	public TextAlignment alignment = TextAlignment.Center;
	public DynamicTextAnchor anchor;
	public StringBuilder textSB = new StringBuilder();

	public void SetText(string text)
	{
		textSB.Length = 0;
		textSB.Append(text);
	}

	public string GetText() { return textSB.ToString(); }

	/// <summary>The text is read from textSB as it stands, so there is nothing to rebuild.</summary>
	public void FinishedTextSB() { }

	/// <summary>Half a size a letter wide on its longest line and a size a line high, placed by the alignment.</summary>
	public Bounds bounds {
		get {
			string[] lines = GetText().Split('\n');
			int longest = 0;
			foreach (string line in lines)
				longest = System.Math.Max(longest, line.Length);
			Vector3 box = new Vector3(longest * size * 0.5f, lines.Length * size, 0);
			Vector3 center = transform.position;
			center.x += alignment == TextAlignment.Left ? box.x / 2 : 0;
			return new Bounds(center, box);
		}
	}
}
