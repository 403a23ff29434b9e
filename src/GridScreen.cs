/*
 * Slides a semi-transparent GUITexture panel down over the screen when a tour pauses and back up
 * when a puzzle completes. Awake fixes the panel's size and its off-screen and on-screen centres.
 * Descend and Asend lerp the inset's centre between those two points, and each plays the door
 * sound. Descend then raises OnScreenReady, while Asend hands control back through
 * sceneController.RestartTour.
 */
using UnityEngine;
using System.Collections;

public class GridScreen : MonoBehaviour {

	public SceneController sceneController; 

	private GUITexture screen;
	private Vector2 offScreenPos,onScreenPos;

	public delegate void ScreenReady();
	public static event ScreenReady OnScreenReady;

	void Awake () {
		this.screen = this.GetComponent<GUITexture>();

		//scale is switched when this.StartDescent is called
		this.transform.localScale = Vector3.zero;

		//how big is the screen going to be?
		this.offScreenPos = new Vector2(Screen.width*.01f,Screen.height*.05f+Screen.height);
		onScreenPos = new Vector2(Screen.width*.01f,Screen.height*.015f);
		// The panel is 98% of the screen wide and 104% tall, and it starts one screen height up;
		// for a 1000x800 screen its centre is (500, 1236).
		Rect inset = new Rect(Screen.width*.01f,Screen.height*.025f+Screen.height, Screen.width*.98f,Screen.height*1.04f);
		this.offScreenPos=inset.center;
		// These replace the values set above; the on-screen centre is one screen height lower,
		// which is (500, 436) in the same example.
		onScreenPos = new Vector2(inset.center.x,inset.center.y - Screen.height);

		Color temp = screen.color;
		temp.a =.7f;
		screen.color = temp;
		screen.pixelInset = inset;
	}

	public void StartDescent() {
		StartCoroutine(Descend(1.0f));
	}

	IEnumerator Descend(float duration) {
		//wait a bit so that the letters have finished their descent
		yield return new WaitForSeconds(.7f); 
		SoundManager.instance.PlayDoorSound();

		float elapsed = 0; 
		Rect screenInset = screen.pixelInset;
		
		while(elapsed <= duration) {
			screenInset.center = Vector2.Lerp(offScreenPos,onScreenPos,elapsed/duration);	
			screen.pixelInset = screenInset;
			elapsed+=Time.deltaTime;
			yield return null;
		}
		// The loop can end before the fraction reaches 1, so the centre is snapped to its end
		// point afterwards.
		screenInset.center=onScreenPos;
		screen.pixelInset=screenInset;

		if(OnScreenReady!=null)
			OnScreenReady();
	}

	public void StartAscent() {
		StartCoroutine(Asend(1.0f));
	}
	
	IEnumerator Asend(float duration) {

		SoundManager.instance.PlayDoorSound();
		
		float elapsed = 0; 
		Rect screenInset = screen.pixelInset;
		
		while(elapsed <= duration) {
			screenInset.center = Vector2.Lerp(onScreenPos, offScreenPos, elapsed/duration);	
			screen.pixelInset = screenInset;
			elapsed+=Time.deltaTime;
			yield return null;
		}
		screenInset.center=offScreenPos;
		screen.pixelInset=screenInset;

		sceneController.RestartTour();
 	}


	void OnEnable() {
		// Subscribing here and unsubscribing in OnDisable keeps the static events from reaching a
		// disabled panel.
		SceneController.OnTourPaused+=new SceneController.TourPaused(this.StartDescent);
		MainGameScript.OnPuzzleComplete+=new MainGameScript.PuzzleComplete(this.StartAscent);

	}

	void OnDisable() {
		SceneController.OnTourPaused-=new SceneController.TourPaused(this.StartDescent);
		MainGameScript.OnPuzzleComplete-=new MainGameScript.PuzzleComplete(this.StartAscent);
	}

}
