/*
 * Keeps one persistent pair of screen-space door images that slide apart to reveal a scene and
 * slide together before the next scene loads. Awake keeps the first instance across scene loads,
 * destroys later ones, and precomputes open and closed door rectangles from the screen size.
 * CloseDoor shuts the doors, clears dontOpen and loads the named level. When that level loads,
 * OnLevelWasLoaded starts OpenDoor, which slides the doors apart and clears sceneStarting. Static
 * events tell listeners when the doors start opening, finish opening and start closing.
 */
using UnityEngine;
using System.Collections;

public class Doors : MonoBehaviour
{
	/// <summary>
	/// Shared instance that Awake sets on the first object and that later duplicates are destroyed
	/// against.
	/// </summary>
	public static Doors doors;

	public GameObject leftDoor;
	public GameObject rightDoor;

	public Texture2D grayLeft;
	public Texture2D grayRight;

	private float openDuration = 1.0f;
	public float fadeSpeed = 3.5f;
	private float startTime;
	private float journeyLength;

	public bool sceneStarting = true;
	private float duration = 1.0F;
	private  Vector2 leftOpenPos;
	private  Vector2 leftClosedPos;
	private  Vector2 rightOpenPos;
	private  Vector2 rightClosedPos;
	private  float distance;

	private Rect rightRect;
	private Rect leftRect;

	/// <summary>
	/// While true, loading a level leaves the doors where they are; CloseDoor clears it so the next
	/// loaded level opens them.
	/// </summary>
	public bool dontOpen = true;
	public enum DoorStyle
	{
		green,
		rainbow,
		gray,
		blue
	}

	public delegate void Opening();
	public static event Opening OnOpening;
	
	public delegate void Open();
	public static event Open OnOpen;
	
	public delegate void Closing();
	public static event Closing OnClosing;

	void Awake ()
	{
		if(doors == null){
			DontDestroyOnLoad (gameObject);
			doors = this;
		}else if(doors != this){
			Destroy (gameObject);
		}

		CalculateVectors ();
	}

	private void CalculateVectors ()
	{
		if (rightDoor == null || leftDoor == null) {
						SetDoorColor (DoorStyle.rainbow);
				}
		Vector3 pos = Vector3.zero;
		pos.z = -2f;

		rightDoor.transform.position = pos;
		rightDoor.transform.localPosition = pos;

		// Each door is 51% of the screen width and the full height. On a 1000x800 screen the left
		// door is centred at x 250.1 when closed, spanning about -5 to 505, and at -260.1 when
		// open, fully off the left edge. The right door moves between 749.9 and 1255, so the
		// closed doors overlap a little at the middle.
		rightRect = new Rect(0, Screen.height / 2, Screen.width * 0.51f, Screen.height);
		leftRect = new Rect(0, Screen.height / 2, Screen.width * 0.51f, Screen.height);
		rightOpenPos = new Vector2 (Screen.width + rightRect.width / 2, Screen.height / 2);
		rightClosedPos = new Vector2 (Screen.width / 2 + rightRect.width * 0.49f, Screen.height / 2);
		leftOpenPos = new Vector2 (-(leftRect.width*0.51f),  Screen.height / 2);
		leftClosedPos = new Vector2 (Screen.width / 2 - leftRect.width * 0.49f, Screen.height / 2);

		distance = Vector2.Distance (leftClosedPos, leftOpenPos);

	}

	private void OnLevelWasLoaded ()
	{
		Debug.Log ("Door should be opening");
		if(!dontOpen){
			StartCoroutine (OpenDoor ());
		}
	}

	public IEnumerator OpenDoor ()
	{
		if (OnOpening != null) {
						OnOpening ();
				}

		float elaspedTime = 0;
		// Both doors snap to their closed positions first, so the slide always starts from a fully
		// covered screen.
		rightRect.center = rightClosedPos;

		rightDoor.guiTexture.pixelInset = rightRect;

		leftRect.center = leftClosedPos;

		leftDoor.guiTexture.pixelInset = leftRect;

		// Door centres are interpolated by elapsed/duration once per frame. The last frame can
		// stop short of 1, so the exact open positions are assigned after the loop.
		while (elaspedTime <= duration) {
			leftRect.center = Vector2.Lerp (leftClosedPos, leftOpenPos, (elaspedTime / duration));
			leftDoor.guiTexture.pixelInset = leftRect;


			rightRect.center = Vector2.Lerp (rightClosedPos, rightOpenPos, (elaspedTime / duration));

			rightDoor.guiTexture.pixelInset = rightRect;
		
			elaspedTime += Time.deltaTime;
			yield return null;
		}

		leftRect.center = leftOpenPos;
		leftDoor.guiTexture.pixelInset = leftRect;
		rightRect.center = rightOpenPos;
		rightDoor.guiTexture.pixelInset = rightRect;
		
		sceneStarting = false;

		if (OnOpen != null) {
						OnOpen ();
				}
	}

	/// <summary>
	/// Runs the opening slide in reverse, from open to closed, and snaps to the exact closed
	/// positions before loading nextScreen.
	/// </summary>
	public IEnumerator CloseDoor (string nextScreen)
	{
		if (OnClosing != null) {
						OnClosing ();
				}

		Vector3 pos = transform.position;
		pos.z = -2f;
		transform.position = pos;
		startTime = Time.realtimeSinceStartup;

		rightRect.center = rightOpenPos;

		rightDoor.guiTexture.pixelInset = rightRect;

		leftRect.center = leftOpenPos;

		leftDoor.guiTexture.pixelInset = leftRect;

		float elapsed = 0;
		while (elapsed < duration) {
			leftRect.center = Vector2.Lerp (leftOpenPos, leftClosedPos, elapsed / duration);
			leftDoor.guiTexture.pixelInset = leftRect;


			rightRect.center = Vector2.Lerp (rightOpenPos, rightClosedPos, elapsed / duration);
			rightDoor.guiTexture.pixelInset = rightRect;

			elapsed += Time.deltaTime;
			yield return null;
		}

		leftRect.center = leftClosedPos;
		leftDoor.guiTexture.pixelInset = leftRect;
		rightRect.center = rightClosedPos;
		rightDoor.guiTexture.pixelInset = rightRect;
		dontOpen = false;
		Application.LoadLevel (nextScreen);
	}

	public void SetDoorColor (DoorStyle doorColor)
	{
		rightDoor.guiTexture.texture = grayRight;
		leftDoor.guiTexture.texture = grayLeft;
	}

	private IEnumerator FadeToWhite (string nextLevel)
	{
		// Each frame Lerp moves the colour a fraction fadeSpeed*deltaTime of the remaining gap
		// toward white, so the loop ends once alpha passes 0.95 instead of waiting for exactly 1.
		while (guiTexture.color.a <= 0.95f) {
			guiTexture.color = Color.Lerp (guiTexture.color, Color.white, fadeSpeed * Time.deltaTime);
			yield return null;
		}
		Application.LoadLevel (nextLevel);
	}

	void StartScene ()
	{

		// Hides the texture and clears sceneStarting only once alpha has fallen to 0.05 or less.
		if (guiTexture.color.a <= 0.05f) {
			guiTexture.color = Color.clear;
			guiTexture.enabled = false;
			sceneStarting = false;
		}
		
	}

	/// <summary>
	/// Does nothing until OpenDoor has cleared sceneStarting; after that it shows this object's
	/// GUITexture and fades it to white before loading nextLevel.
	/// </summary>
	public void EndScene (string nextLevel)
	{
		if (sceneStarting)
			return;
		guiTexture.enabled = true;
		StartCoroutine (FadeToWhite (nextLevel));
	}
}
