/*
 * Spins this object about its own up axis at three degrees per second, scaled by frame time.
 */
using UnityEngine;

public class Worldmap : MonoBehaviour {

	void Update () {
		transform.Rotate (Vector3.up * 3 * Time.deltaTime);
	}
}
