/*
 * Sits in the lower right of the view and quits the application when clicked.
 */
using UnityEngine;

public class ExitButton : MonoBehaviour {
	
	void Start()
	{
		this.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(.7f,.15f,10f));
	}

	void OnMouseDown()
	{
		Application.Quit();
	}

}
