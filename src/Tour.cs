/*
 * Relays tour calls to the scene controller: pausing at a stopping point, or stopping the tour
 * before loading a scene.
 */
using UnityEngine;

public class Tour : MonoBehaviour {

	public SceneController sceneController;
	
	public void PauseTour() {
		sceneController.AtStoppingPoint();
	}

	public void LoadSceneOne() {
		sceneController.StopTour();
		GameControl.control.LoadSceneOne();
	}
	
	public void LoadSceneTwo() {
		sceneController.StopTour();
		GameControl.control.LoadSceneTwo();
	}
}
