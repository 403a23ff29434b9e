/*
 * Starts the opening animation of up to two assigned door sets when a collider enters this
 * trigger.
 */
using UnityEngine;

public class DoorManager : MonoBehaviour {
	
	public Doors door1;
	public Doors door2;
	
	private void OnTriggerEnter(){
		if(door1!=null)
			StartCoroutine(door1.OpenDoor());
		if(door2!=null)
			StartCoroutine(door2.OpenDoor());
	}
}
