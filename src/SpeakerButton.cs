/*
 * Pins a button near the bottom-right of the viewport and raises a static event when clicked.
 */
using UnityEngine;

public class SpeakerButton : MonoBehaviour {
	public delegate void PlaySound();
	public static event PlaySound OnPlaySound;

	void Start() {
		transform.position= Camera.main.ViewportToWorldPoint(new Vector3(0.95f, 0.07f, 10));
	}

	void OnMouseDown() {
		if (OnPlaySound != null) {
			OnPlaySound();
		}
	}
}
