/*
 * Moves a clickable speaker to a viewport corner picked in the inspector, 10 units from the
 * camera. When clicked, it raises a static event shared by every instance.
 */
using UnityEngine;

public class Speaker : MonoBehaviour {
	public enum Position {topLeft, topRight, bottomLeft, bottomRight};
	public Position position;

	public delegate void PlaySound();
	public static event PlaySound OnPlay;

	void Start() {
		SetPosition();
	}

	void SetPosition() {
		// Only topLeft and bottomRight are moved; other positions keep their placement from the
		// scene.
		switch(position) {
			case Position.topLeft:
				transform.position= Camera.main.ViewportToWorldPoint(new Vector3(0.15f, 0.9f, 10));
				break;
			case Position.bottomRight:
				transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.95f, 0.07f, 10));
				break;
		}
	}

	void OnMouseDown() {
		if (OnPlay != null) {
			OnPlay();
		}
	}
}
