/*
 * Top-left button that fades to the main menu through GameControl when clicked.
 */
using UnityEngine;

public class Home : MonoBehaviour {
	
	void Start () {
		this.transform.position=Camera.main.ViewportToWorldPoint(new Vector3(0.05f,.90f,10f));
	}
	
	void OnMouseDown () {
		GameControl.control.LoadMainMenu();
	}
	
}
