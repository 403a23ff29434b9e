/*
 * Pauses and resumes the tour Animator by setting its speed to 0 or 1. AtStoppingPoint also raises
 * OnTourPaused for any subscribers.
 */
using UnityEngine;

public class SceneController : MonoBehaviour {
	
	public Animator tour;

	public delegate void TourPaused();

	public static event TourPaused OnTourPaused;


	public void AtStoppingPoint () {
		tour.speed = 0;
		if(OnTourPaused != null) {
			OnTourPaused();
		}
		
	}

	public void StopTour () {
		tour.speed = 0;
	}

	public void RestartTour () {
		tour.speed = 1;
	}

}
