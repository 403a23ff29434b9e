/*
 * Shows a message on this object's DynamicText, chosen by the saved "numDone" count, and moves the
 * object near the top centre of the assigned camera's view.
 */
using UnityEngine;

public class BuyFull : MonoBehaviour {

	public Camera cam;
	
	
	void Start () {
		DynamicText gateText = GetComponent<DynamicText> ();
		gateText.size = 0.6f;
		// A missing "numDone" key counts as 0, so the thank-you text is shown below 10 and the
		// trial-completed text from 10 up.
		int numDone = PlayerPrefs.HasKey ("numDone") ? PlayerPrefs.GetInt ("numDone") : 0;
		
		if (numDone < 10) {
		gateText.SetText( "Thank You for trying\nSpace Word Search Free.\nFor more puzzles and exciting\nlevels please visit the app store.");	
		} else {
						gateText.SetText("You have completed\nthe free trial version of\nSpace Word Search.\nTo continue playing please\ndownload full version");
		
				}
		Vector3 textVector = cam.ViewportToWorldPoint(new Vector2(.5f,.8f));
		transform.position = textVector;
		}
}
