/*
 * Button that loads the main menu through GameControl when clicked. Its BoxCollider2D is switched
 * off when SceneFadeInOut starts fading and back on when the fade is done, so OnMouseDown cannot
 * fire through it during a fade.
 */
using UnityEngine;

public class LaterButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		this.transform.position=Camera.main.ViewportToWorldPoint(new Vector3(0.7f,.05f,5f));
	}
	
	void OnMouseDown () {
		GameControl.control.LoadMainMenu();
	}

	public void EnableButton() {
		this.GetComponent<BoxCollider2D>().enabled = true;
	}

	public void DisableButton() {
		this.GetComponent<BoxCollider2D>().enabled = false;
	}

	void OnEnable () {
		SceneFadeInOut.OnDone+=new SceneFadeInOut.Done(this.EnableButton);
		SceneFadeInOut.OnFading+=new SceneFadeInOut.Fading(this.DisableButton);
	}
	
	void OnDisable() {
		SceneFadeInOut.OnDone-=new SceneFadeInOut.Done(this.EnableButton);
		SceneFadeInOut.OnFading-=new SceneFadeInOut.Fading(this.DisableButton);
	}
}
