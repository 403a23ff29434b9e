/*
 * Waits one second after start, then has the shared GameControl load the main menu.
 */
using UnityEngine;
using System.Collections;

public class Splash : MonoBehaviour {

	void Start () {
		StartCoroutine(LoadMainMenu());
	}
	
	IEnumerator LoadMainMenu() {

		yield return new WaitForSeconds(1);
		GameControl.control.LoadMainMenu();

	}


}
