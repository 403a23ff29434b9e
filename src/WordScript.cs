/*
 * Drives one on-screen word whose text lives in a DynamicText component and whose tap area is a
 * screen-space rectangle. Its sound is an assigned clip or, if none is set, a lookup by the word's
 * text. Coroutines slide it to the world origin and back, and pulse its scale and color while the
 * sound plays. Static events report the start and end of a pulse and the end of centering or
 * uncentering, and taps during a pulse are dropped.
 */
using UnityEngine;
using System.Collections;

public class WordScript : MonoBehaviour {

	public delegate void Playing();
	public static event Playing OnPlay;
	public delegate void DonePlaying();
	public static event DonePlaying OnDone;
	public static event DoneCentering OnDoneCentering;
	public delegate void DoneCentering();
	public static event DoneUncentering OnDoneUncentering;
	public delegate void DoneUncentering();

	public GameObject solvedObj, preSolved;
	/// <summary>
	/// When this is null, PlaySound looks up a clip with SightWords.GetSound using the current
	/// text.
	/// </summary>
	private AudioClip sound;
	/// <summary>
	/// Screen-space rectangle used by ContainsPoint; SetBounds sets it together with the position.
	/// </summary>
	private Rect bounds;
	/// <summary>
	/// Saved by Center and used by Uncenter as the point to return to.
	/// </summary>
	public Vector2 origPos;

	private bool solved, busy;
	public Color lerpColor;

	public void SetBounds(Rect newBounds) {
		// Places the word at the rectangle's center, 10 units in front of the camera.
		transform.position = Camera.main.ScreenToWorldPoint(new Vector3(newBounds.center.x,newBounds.center.y, 10));
		bounds = newBounds;
	}
	
	public Vector3 GetPos() {
		return transform.position;
	}

	/// <summary>
	/// Blanks the text and spawns preSolved at the same x and y with z set to 0; SetSolved does the
	/// same with solvedObj.
	/// </summary>
	public void SetPreSolved() {
		solved = true;
		GetComponent<DynamicText>().SetText(string.Empty);
		Vector3 pos = new Vector3(transform.position.x, transform.position.y, 0);
		Instantiate(preSolved, pos, Quaternion.identity);
	}

	public void SetSolved() {
		solved = true;
		GetComponent<DynamicText>().SetText(string.Empty);
		Vector3 pos = new Vector3(transform.position.x, transform.position.y, 0);
		Instantiate(solvedObj, pos, Quaternion.identity);
	}

	public bool ContainsPoint(Vector2 point) {
		return bounds.Contains(point);
	}

	public void SetColor(Color newColor) {
		GetComponent<DynamicText>().color = newColor;
	}

	public void SetSize(float newSize) {
		GetComponent<DynamicText>().size = newSize;
	}

	public bool IsSolved() {
		return solved;
	}

	public void SetSound(string clipName) {
		// The clip name comes from the current text, so the word must be set before this call to
		// find a matching resource.
		sound = Resources.Load<AudioClip>(GetComponent<DynamicText>().GetText());
	}
	public void SetSound(AudioClip clip) {
		sound = clip;
	}

	public void SetWordValue(string word) {
		GetComponent<DynamicText>().SetText(word);
	}

	public string GetWordValue() {
		return GetComponent<DynamicText>().GetText();
	}

	public Bounds GetBounds() {
		return GetComponent<DynamicText>().bounds;
	}

	public void PlaySound() {
		if (sound == null) {
			AudioSource.PlayClipAtPoint(SightWords.GetSound(GetComponent<DynamicText>().GetText()), Camera.main.transform.position);
		}
		else {
			AudioSource.PlayClipAtPoint(sound, Camera.main.transform.position);
		}
	}

	/// <summary>
	/// Moves the word from where it is to the world origin, keeping its z, over duration seconds,
	/// then raises OnDoneCentering.
	/// </summary>
	public IEnumerator Center(float duration) {
		float startTime = Time.time;
		float elapsed = 0f;
		origPos = transform.position;
		Vector3 center = new Vector3(0, 0, transform.position.z);
		while (elapsed < duration) {
			elapsed += Time.deltaTime;
			// Lerp clamps the fraction, so a frame that overshoots duration still ends exactly at
			// the center.
			transform.position = Vector3.Lerp(origPos, center, elapsed / duration);
			
			yield return null;
		}
		if (OnDoneCentering != null) {
			OnDoneCentering();
		}
	}

	/// <summary>
	/// Runs Center in reverse and relies on origPos from an earlier Center call.
	/// </summary>
	public IEnumerator Uncenter(float duration) {
		float elapsed = 0f;
		Vector3 center = new Vector3(0, 0, transform.position.z);
		while (elapsed < duration) {
			elapsed += Time.deltaTime;
			transform.position = Vector3.Lerp(center, origPos, elapsed / duration);
			yield return null;
		}
		if (OnDoneUncentering != null) {
			OnDoneUncentering();
		}
	}


	/// <summary>
	/// While busy, the call does nothing. Otherwise it plays the sound, grows the word and blends
	/// toward lerpColor over half of time, then shrinks back over the other half. For example, a
	/// time of 1 gives a rate of 2, so each phase takes about 0.5 seconds.
	/// </summary>
	public IEnumerator ExpandContract(float percentIncrease, float time) {
		if (!busy) {
			busy = true;
			if (OnPlay != null) {
				OnPlay();
			}
			PlaySound();

			DynamicText word = GetComponent<DynamicText>();
			Color startColor = word.color;
			Color endColor = lerpColor;

			Vector3 currentScale = transform.localScale;
			// x and y grow by the given fraction; with 0.2, a scale of 1 reaches 1.2.
			Vector3 targetScale = new Vector3(currentScale.x + currentScale.x * percentIncrease, currentScale.y + currentScale.y *percentIncrease, currentScale.z * percentIncrease);
			float i = 0;
			float rate = 1f/(time/2);
			Vector3 pos = word.transform.position;
			// Shifts z by -1 for the pulse and restores it afterwards.
			pos.z -= 1;
			word.transform.position = pos;

			while( i < 1 ){   
				i += Time.deltaTime*rate;
				transform.localScale = Vector3.Lerp(currentScale, targetScale, i);
				word.color = Color.Lerp(startColor, endColor, i);
				yield return null;
			}
			i = 0;
			while( i < 1 ){   
				i += Time.deltaTime*rate;
				transform.localScale = Vector3.Lerp(targetScale, currentScale, i);
				word.color = Color.Lerp(endColor, startColor, i);
				yield return null;
			}

			pos = word.transform.position;
			pos.z += 1;
			word.transform.position = pos;
			busy = false;
			if (OnDone != null) {
				OnDone();
			}
		}
		// else ignore the touch
	}

	/// <summary>
	/// Same pulse without the z shift; it sets the renderer's sorting order to 6 instead and leaves
	/// it there.
	/// </summary>
	public IEnumerator ExpandContractNoZ(float percentIncrease, float time) {
		if (!busy) {
			GetComponent<DynamicText>().renderer.sortingOrder = 6;
			busy = true;
			if (OnPlay != null) {
				OnPlay();
			}
			PlaySound();

			DynamicText word = GetComponent<DynamicText>();
			Color startColor = word.color;
			Color endColor = lerpColor;

			Vector3 currentScale = transform.localScale;
			Vector3 targetScale = new Vector3(currentScale.x + currentScale.x * percentIncrease, currentScale.y + currentScale.y *percentIncrease, currentScale.z * percentIncrease);
			float i = 0;
			float rate = 1f/(time/2);

			while( i < 1 ){   
				i += Time.deltaTime*rate;
				transform.localScale = Vector3.Lerp(currentScale, targetScale, i);
				word.color = Color.Lerp(startColor, endColor, i);
				yield return null;
			}
			i = 0;
			while( i < 1 ){   
				i += Time.deltaTime*rate;
				transform.localScale = Vector3.Lerp(targetScale, currentScale, i);
				word.color = Color.Lerp(endColor, startColor, i);
				yield return null;
			}
			busy = false;
			if (OnDone != null) {
				OnDone();
			}
		}
	}

	/// <summary>
	/// True while a pulse is running.
	/// </summary>
	public bool Busy {
		get {
			return busy;
		}
	}
}
