/*
 * Places this object near the bottom centre of the camera view with z set to -3, and when it is
 * clicked, deletes the saved "ParentGateLink" value and returns to the main menu.
 */
using UnityEngine;

public class CancelButton : MonoBehaviour {

	public Camera cam;

	// Use this for initialization
	void Start () {
		Vector3 textVector = cam.ViewportToWorldPoint(new Vector2(.5f,.1f));
		textVector.z = -3;
		transform.position = textVector;
	}

	void OnMouseDown() {
		if (PlayerPrefs.HasKey ("ParentGateLink") && PlayerPrefs.GetString ("ParentGateLink").Equals("buy")) {
			PlayerPrefs.DeleteKey ("ParentGateLink");
			GameControl.control.LoadMainMenu();}
		
		else {
			PlayerPrefs.DeleteKey ("ParentGateLink");
			GameControl.control.LoadMainMenu();
		}
	}
}
