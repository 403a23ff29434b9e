/*
 * Transparent top-left home button driven by MainGameScript's fade events; after a fade-in
 * completes, a click fades the scene to white and loads MainMenu. acceptTouches gates those
 * clicks. FadeOut clears it at its start and FadeIn sets it at its end, while SetEnabled and
 * SetDisabled flip it directly.
 */
using UnityEngine;
using System.Collections;

public class HomeButtonScript : MonoBehaviour {

	public Camera cam;
	
	private bool acceptTouches;

	// Use this for initialization
	void Start () {

		//position this on the screen
		Vector3 temp = cam.ViewportToWorldPoint(new Vector3(0.065f,0.95f,10f));
		// Only x and y come from the viewport point; z is then fixed at -10.
		temp.z=-10;
		this.transform.position = temp;
	
		//make this button transparent
		SpriteRenderer thisSpriteRenderer = GetComponent<SpriteRenderer>();
		Color tempColor = thisSpriteRenderer.color;
		tempColor.a=0;
		thisSpriteRenderer.color=tempColor;

	}

	void OnMouseDown() {
		// Clicks are ignored until FadeIn finishes or SetEnabled runs.
		if(acceptTouches)
			StartCoroutine(SceneFadeInOut.fader.FadeToWhite("MainMenu"));

	}

	public void SetEnabled() {
		acceptTouches = true;
	}
	public void SetDisabled() {
		acceptTouches = false;
	}
	public IEnumerator FadeOut(float duration) {
		acceptTouches = false;
		SpriteRenderer renderer = GetComponent<SpriteRenderer>();
		Color tempColor = renderer.color;
		float elapsed = 0;
		while(elapsed<=duration) {
			// Alpha runs from 1 to 0, whatever the sprite's alpha was before.
			float endAlpha=Mathf.Lerp(1f, 0, elapsed/duration);
			tempColor.a=endAlpha;
			renderer.color=tempColor;
			elapsed+=Time.deltaTime;
			yield return null;
		}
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
		// Alpha is set exactly here because the last loop step can fall short of 1.
		tempColor.a=1;
		renderer.color=tempColor;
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
