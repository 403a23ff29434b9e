/*
 * Shows a "buy" label near the bottom-left of the view. A click stores which parent-gate link to
 * use under ParentGateLink and asks GameControl to load the gate. The collider is off while
 * SceneFadeInOut fades and back on when it is done.
 */
using UnityEngine;

public class MoreButton : MonoBehaviour {

	bool initialized = false;
	bool fullVersion = false;


	void Start () {
		Initialize ();
	}

	void OnLevelWasLoaded () {
		Initialize ();
	}

	private void Initialize() {
		// Start and every level load call this, and the flag limits the setup to the first call.
		if (!initialized) {
			this.GetComponent<DynamicText> ().size = 0.7f;

			fullVersion = false;

			this.GetComponent<DynamicText> ().SetText ("buy");
			transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.3f,0.05f,5));
			initialized = true;
		}
	}

	void OnMouseDown() {
		if (fullVersion) {
			PlayerPrefs.SetString("ParentGateLink","view");
		} else {
			PlayerPrefs.SetString("ParentGateLink","buy");
		}
		GameControl.control.LoadParentGate ();
	}

	public void EnableButton() {
		this.GetComponent<BoxCollider2D> ().enabled = true;
	}

	public void DisableButton() {
		this.GetComponent<BoxCollider2D> ().enabled = false;
	}

	void OnEnable() {
		SceneFadeInOut.OnDone += EnableButton;
		SceneFadeInOut.OnFading += DisableButton;
	}
	
	void OnDisable() {
		SceneFadeInOut.OnDone -= EnableButton;
		SceneFadeInOut.OnFading -= DisableButton;
	}
}
