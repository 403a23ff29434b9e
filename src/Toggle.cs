/*
 * Flips a two-state switch on each click and shows the on visual only while the switch is on. It
 * then raises a static on or off event that carries the clicked object.
 */
using UnityEngine;

public class Toggle : MonoBehaviour {
	public GameObject toggleOn, toggleOff;

	private bool toggledOn;

	public delegate void ToggleOn(GameObject sourceObj);
	public static event ToggleOn OnToggleOn;
	public delegate void ToggleOff(GameObject sourceObj);
	public static event ToggleOff OnToggleOff;

	void Start() {
		toggleOn.gameObject.SetActive(false);
		toggleOff.gameObject.SetActive(true);
	}
	
	void OnMouseDown() {
		toggledOn = !toggledOn;
		// toggleOff stays active after Start; only toggleOn is shown or hidden here.
		toggleOn.gameObject.SetActive(toggledOn);

		if (toggledOn) {
			if (OnToggleOn != null) {
				OnToggleOn(gameObject);
			} 
		} else { 
			if (OnToggleOff != null) {
				OnToggleOff(gameObject);
			} 
		}
	}
}
