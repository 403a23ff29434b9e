/*
 * Places the play button 70% across and 5% up the view and calls GameControl's LoadSceneTwo when
 * clicked. Its collider is off while SceneFadeInOut fades.
 */
using UnityEngine;

public class PlayButtonScript : MonoBehaviour {

	public Camera cam;

	void Start () {
		Initialize ();
	}

	void Initialize() {
		this.transform.position = cam.ViewportToWorldPoint(new Vector3 (0.7f,0.05f,5));
	}

	void OnMouseDown () {
		GameControl.control.LoadSceneTwo ();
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
