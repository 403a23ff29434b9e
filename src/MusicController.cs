/*
 * Shows a music toggle whose X overlay is visible while music is off. It plays or stops the
 * AudioSource on the object tagged "music" and saves the choice. Awake reads the saved setting
 * and, in grid mode, computes the world position that Start and later level loads apply. With fade
 * set, the button starts invisible and ignores clicks until MainGameScript's OnFadeIn runs FadeIn
 * to its end. OnFade runs FadeOut, which blocks clicks again.
 */
using UnityEngine;
using System.Collections;

public class MusicController : MonoBehaviour {

	public bool gridScreen = true;
	public Camera cam;
	public GameObject xObj;
	public Vector3 pos;
	public bool fade;
	private bool musicOn;
	bool acceptTouches;
	
	private float xPos;

	void Awake () {
		// The "music" key holds 1 or -1. A negative value means off, and a missing key counts as
		// on.
		if (PlayerPrefs.HasKey ("music")) {
			if (PlayerPrefs.GetInt ("music") < 0) {
				this.musicOn = false;
				xObj.gameObject.SetActive (!musicOn);
				GameObject.FindGameObjectWithTag ("music").GetComponent<AudioSource> ().Stop ();

			} else {
				this.musicOn = true;
				xObj.gameObject.SetActive (!musicOn);
				GameObject.FindGameObjectWithTag ("music").GetComponent<AudioSource> ().Play ();
			}
		} else {
			this.musicOn = true;
			xObj.gameObject.SetActive (!musicOn);
			GameObject.FindGameObjectWithTag ("music").GetComponent<AudioSource> ().Play ();
		}

		// With fade, both sprites start fully transparent and clicks stay blocked until FadeIn
		// finishes.
		if (fade) {
			SpriteRenderer sr = GetComponent<SpriteRenderer>();
			SpriteRenderer xSr = xObj.GetComponent<SpriteRenderer>();
			Color prevColor = sr.color;
			prevColor.a = 0;
			sr.color = prevColor;
			xSr.color = prevColor;
			acceptTouches = false;
		} else {
			acceptTouches = true;

			SpriteRenderer xSr = xObj.GetComponent<SpriteRenderer>();
			Color prevColor = xSr.color;
			prevColor.a = 1;
			xSr.color = prevColor;
		}

		if (gridScreen) {
			Vector2 halfScreenWorld = cam.ViewportToWorldPoint (new Vector2(1.0f,1.0f));
			// Pixels per world unit, treating the world x of the view's right edge as half the
			// view width. For example, 1200 px wide with the edge at x 6 gives 100, unitMargin
			// (1200 − 1100) / 3 ≈ 33.3 and xPos 300 + 56.7 ≈ 356.7 px.
			float gridSize = Screen.width / (halfScreenWorld.x * 2.0f);
			float unitMargin = ( Screen.width - (gridSize * 11.0f) ) / 3.0f;
			this.xPos = (gridSize * 3.0f) + (unitMargin * 1.7f);

			pos = cam.ScreenToWorldPoint(new Vector3(xPos,Screen.height*0.1f,10));
			// Awake runs before Start, so Start finds this world point already in pos.
			pos.z = -3;

		}

	}

	void OnLevelWasLoaded () {
		if (!musicOn) {
			GameObject.FindGameObjectWithTag("music").GetComponent<AudioSource>().Stop ();
		} 
		// As in Start: in grid mode pos is already a world point, else it is in viewport coordinates.
		transform.position = gridScreen ? pos : cam.ViewportToWorldPoint(new Vector3(pos.x,pos.y,pos.z));

	}

	void Start () {
		if (gridScreen) {
			this.transform.position = pos;
		} else {
			transform.position = cam.ViewportToWorldPoint (new Vector3 (pos.x, pos.y, pos.z));
		}

	}

	public void SetEnabled () {
		this.GetComponent<CircleCollider2D> ().enabled = true;
	}
	
	public void SetDisabled () {
		this.GetComponent<CircleCollider2D> ().enabled = false;
	}

	public void ForceReinitialize (){
		GameObject.Destroy (this.gameObject);
	}

	void OnMouseDown () {

		if (acceptTouches) {

			this.musicOn = !musicOn;
			xObj.gameObject.SetActive (!musicOn);
			
			SpriteRenderer sr = xObj.GetComponent<SpriteRenderer> ();
			// A fade changes the X only while it is active, so its alpha may still be zero from
			// Awake. This makes it fully visible.
			Color prevColor = sr.color;
			prevColor.a = 1;
			sr.color = prevColor;


			if (musicOn) {
				GameObject.FindGameObjectWithTag ("music").GetComponent<AudioSource> ().Play ();
			} else {
				GameObject.FindGameObjectWithTag ("music").GetComponent<AudioSource> ().Stop ();
			}

			PlayerPrefs.SetInt ("music", (musicOn ? 1 : -1));
		}
		

	}

	public IEnumerator FadeOut (float duration) {
		acceptTouches = false;
		SpriteRenderer sr = GetComponent<SpriteRenderer>();
		SpriteRenderer xSr = xObj.GetComponent<SpriteRenderer>();
		Color prevColor = sr.color;
		float elapsed = 0;
		
		while(elapsed <= duration) {
			
			// Alpha falls linearly with elapsed time, for example 0.5 at the halfway point. The
			// loop can stop short of zero, so the alpha is pinned afterwards.
			float newAlpha = Mathf.Lerp (1, 0, elapsed/duration);
			
			prevColor.a = newAlpha;
			sr.color = prevColor;
			if (xObj.activeSelf){
				xSr.color = prevColor;
			}
			
			elapsed = elapsed + Time.deltaTime;
			yield return null;
		}
		
		// Only the button sprite is pinned to zero here, and the X keeps the last alpha from the
		// loop.
		prevColor.a = 0;
		sr.color = prevColor;
		
		
	}

	public IEnumerator FadeIn (float duration) {
		SpriteRenderer sr = GetComponent<SpriteRenderer>();
		SpriteRenderer xSr = xObj.GetComponent<SpriteRenderer>();
		Color prevColor = sr.color;
		float elapsed = 0;
		
		while(elapsed <= duration) {
			
			float newAlpha = Mathf.Lerp (0, 1, elapsed/duration);
			
			prevColor.a = newAlpha;
			sr.color = prevColor;
			if (xObj.activeSelf){
				xSr.color = prevColor;
			}
			
			elapsed = elapsed + Time.deltaTime;
			yield return null;
		}
		
		prevColor.a = 1;
		sr.color = prevColor;
		acceptTouches = true;
	}

	public void StartFadeOut (float duration) {
		if (fade) {
			StartCoroutine (FadeOut (duration));
		}
	}

	public void StartFadeIn (float duration) {
		if (fade) {
			StartCoroutine (FadeIn (duration));
		}
	}
	

	void OnEnable() {
		MainGameScript.OnFade += StartFadeOut;
		MainGameScript.OnFadeIn += StartFadeIn;
	}
	
	void OnDisable() {
		MainGameScript.OnFade -= StartFadeOut;
		MainGameScript.OnFadeIn -= StartFadeIn;
	}
}
