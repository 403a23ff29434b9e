/*
 * Invisible hint button that fades out and in on MainGameScript's fade events. On a click it
 * raises the static OnHint event, but only after a fade-in has completed and before the next
 * fade-out starts.
 */
using UnityEngine;
using System.Collections;

public class HintButton : MonoBehaviour {

	public Camera cam;

	private bool acceptTouches;

	public delegate void GiveHint();
	public static event GiveHint OnHint;

	// Use this for initialization
	void Start () {

		//position this on the screen
		Vector3 temp = cam.ViewportToWorldPoint(new Vector3(0.065f,0.1f,10f));
		// The viewport conversion supplies only x and y; depth is then forced to -10.
		temp.z=-10;
		this.transform.position = temp;

		//make this button transparent
		SpriteRenderer thisSpriteRenderer = GetComponent<SpriteRenderer>();
		Color tempColor = thisSpriteRenderer.color;
		tempColor.a=0;
		thisSpriteRenderer.color=tempColor;

	}

	void OnMouseDown() {
		// acceptTouches starts false, so clicks do nothing until the first FadeIn completes.
		if(acceptTouches && OnHint!=null) {
			OnHint();
		}
	}	
	public IEnumerator FadeOut(float duration) {
		acceptTouches = false;
		SpriteRenderer renderer = GetComponent<SpriteRenderer>();
		Color tempColor = renderer.color;
		float elapsed = 0;
		while(elapsed<=duration) {
			// Alpha starts from full opacity, whatever the sprite's current alpha is.
			float endAlpha=Mathf.Lerp(1f, 0, elapsed/duration);
			tempColor.a=endAlpha;
			renderer.color=tempColor;
			elapsed+=Time.deltaTime;
			yield return null;
		}
		// The loop can stop short of the end value, so alpha is set exactly afterwards.
		tempColor.a=0;
		renderer.color=tempColor;

	}
	public IEnumerator FadeIn(float duration) {

		SpriteRenderer renderer = GetComponent<SpriteRenderer>();
		Color tempColor = renderer.color;
		float elapsed = 0;
		while(elapsed<=duration) {
			float endAlpha=Mathf.Lerp(0, 1f, elapsed/duration);
			tempColor.a=endAlpha;
			renderer.color=tempColor;
			elapsed+=Time.deltaTime;
			yield return null;
		}
		tempColor.a=1;
		renderer.color=tempColor;
		// Touches are enabled only once the sprite is fully opaque.
		acceptTouches = true;
	}
	

	public void StartFadeOut(float duration) {
		StartCoroutine(FadeOut(duration));
	}

	public void StartFadeIn(float duration) {
		StartCoroutine(FadeIn(duration));
	}
	
	void OnEnable() {
		MainGameScript.OnFade+=new MainGameScript.Fade(this.StartFadeOut);
		MainGameScript.OnFadeIn+=new MainGameScript.FadeIn(this.StartFadeIn);
	}
	
	void OnDisable() {
		MainGameScript.OnFade-=new MainGameScript.Fade(this.StartFadeOut);
		MainGameScript.OnFadeIn-=new MainGameScript.FadeIn(this.StartFadeIn);

	}
}
