/*
 * At start, centers the object in the given camera's view and sets its DynamicText size to 1.
 */
using UnityEngine;

public class TitleText : MonoBehaviour {
	public Camera cam;

	void Start () {
		Vector2 dims = cam.ViewportToWorldPoint(new Vector2(1,1));
		GetComponent<DynamicText>().size = 1;
		Debug.Log("text sizze = " + 0.001f * dims.x);

		Vector3 pos = cam.ViewportToWorldPoint(new Vector2(0.5f,0.5f));
		transform.position = pos;
	}
}
