/*
 * Wraps the DynamicText component on the same object so callers can change its color, text,
 * alignment, anchor and character size. Start records the starting color, which UseDefaultColor
 * and the Hint coroutine later restore after a yellow highlight. Hint only waits its two seconds
 * when run through StartCoroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LetterToggleScript : MonoBehaviour {
	
	public Color defaultColor;
	
	void Start () {
		// Captured once here; calling UseDefaultColor before Start runs applies whatever
		// defaultColor holds at that moment.
		defaultColor = GetComponent<DynamicText>().color;
	}
	
	public void UseHintColor () {
		GetComponent<DynamicText>().color = Color.yellow;
	}
	
	public void UseDefaultColor () {
		GetComponent<DynamicText>().color = defaultColor;
		// Forces full opacity even if the recorded color was translucent.
		GetComponent<DynamicText>().color.a = 1.0f;
	}
	
	public IEnumerator Hint () {
		UseHintColor ();
		yield return new WaitForSeconds (2);
		UseDefaultColor ();
	}
	
	public void SetText (string newText) {
		DynamicText letter = GetComponent<DynamicText> ();
		letter.SetText (string.Empty);
		// Emptying the buffer first makes the new text replace the old one rather than extend it.
		letter.textSB.Length=0;
		letter.textSB.Append(newText);
		letter.FinishedTextSB();	
	}
	
	public string GetText () {
		return GetComponent<DynamicText>().textSB.ToString();
	}
	
	public void SetAlign (TextAlignment align) {
		GetComponent<DynamicText>().alignment = align;
	}
	
	public void SetAnchor (DynamicTextAnchor anchor) {
		GetComponent<DynamicText>().anchor = anchor;
	}
	
	public void SetCharSize (float size) {
		GetComponent<DynamicText>().size = size;
	}
	
	public Color GetDefaultColor () {
		return defaultColor;
	}
}
