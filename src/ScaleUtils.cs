using UnityEngine;

public class ScaleUtils : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Returns the camera's half height in world units divided by 10, so a half height of 5 gives
	/// 0.5.
	/// </summary>
	public static float getScale (Camera cam) {
		
		float hhScale = cam.ViewportToWorldPoint (new Vector3(1.0f,1.0f,0.0f)).y / 10f;
		
		
		return hhScale;
		
	}

	public static float GetVerticalSpeedScale () {
		// 1920 over the width, as a fraction: a 1280 px wide screen gives 1.5.
		return (1920f / Screen.width);
	}
	
	public static float GetHorizontalScale () {
		// A fraction: a 720 px wide screen gives 1.5.
		return (Screen.width / 480f);
	}
	
	public static float GetVerticalScale () {
		return (Screen.height / 320f);
	}
	
	public static float GetSpeedScale (Camera cam) {
		float hhScale = (cam.ViewportToWorldPoint (new Vector3(1.0f,1.0f,0.0f)).y) / 10f;
		
		return hhScale;
		
	}

	public static float GetTextScale (Camera cam) {
		float scale = getScale (cam);
		
		
		// Screen.dpi can be 0 on some devices, and a zero divisor here yields infinity.
		return scale / Screen.dpi;
	}
}
