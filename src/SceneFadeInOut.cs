/*
 * Keeps one persistent full-screen GUITexture for scene fades. FadeToWhite raises OnFading, ramps
 * the overlay to opaque over 0.65 s and loads the named level. After each load with openingFade
 * set, FadeToClear raises OnFading, ramps back to clear, then raises OnDone so buttons re-enable
 * their colliders.
 */
using UnityEngine;
using System.Collections;

public class SceneFadeInOut : MonoBehaviour 
{    
	public static SceneFadeInOut fader;	
	public bool openingFade = true;
	private float duration = 0.65f;
	private static Texture2D fadeInTex;

	public delegate void Done();

	public static event Done OnDone;

	public delegate void Fading();

	public static event Fading OnFading;

	void Awake() {
		// The first instance is kept across loads; later copies remove their whole GameObject, so
		// no second overlay stays on screen.
		if(fader == null) {
			fader = this;
			DontDestroyOnLoad (this);
			guiTexture.pixelInset = new Rect(0f,0f,Screen.width, Screen.height);
			Vector3 pos = transform.position;
			pos.z = -3;
			transform.position = pos;

		} else {
			Destroy (gameObject);
		}

	}

	void OnLevelWasLoaded () {
		if (openingFade) {
			StartCoroutine(FadeToClear ()); 
		} 
	}

	IEnumerator FadeToClear()	{
		if (OnFading != null) {
			OnFading();
		}

		GUITexture gTex = GetComponent<GUITexture>();
		float elapsed = 0;
		
		Color tempColor = guiTexture.color;
		tempColor.a = 1;
		gTex.color = tempColor;
		
		// At 60 frames per second the ramp takes about 39 frames, and the alpha is pinned to 0
		// afterwards in case the last frame stopped short.
		while(elapsed <= duration) {
			tempColor.a = Mathf.Lerp (1, 0, elapsed/duration);
			gTex.color = tempColor;
			
			elapsed = elapsed + Time.deltaTime;
			yield return null;
		}
		tempColor.a = 0;
		gTex.color = tempColor;

		if (OnDone != null) {
			OnDone();
		}
	}

	public IEnumerator FadeToWhite (string nextLevel) {
		if (OnFading != null) {
			OnFading();
		}
		float elapsed = 0;
		Color tempColor = guiTexture.color;
		tempColor.a = 0;
		guiTexture.color = tempColor;
		while (elapsed <= duration)	{
			Color c = guiTexture.color;
			c.a = Mathf.Lerp (0, 1, elapsed/duration);
			guiTexture.color = c;
			
			elapsed = elapsed + Time.deltaTime;
			yield return null;
		}

		// Makes the level about to load open with a fade back to clear.
		openingFade = true;		
		Application.LoadLevel(nextLevel);	
	}
}
