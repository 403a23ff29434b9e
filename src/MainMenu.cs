using UnityEngine;

public class MainMenu : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		if (GameControl.control.showLink) {
			ShowLink ();
		}
	}

	void ShowLink ()
	{
		GameControl.control.showLink = false;
		string response = PlayerPrefs.GetString("ParentGateLink");
		switch (response) {
		case "view":
			//Use publisher marketURL
			#if UNITY_ANDROID
			Application.OpenURL ("market://search?q=pub:Sample Dev Studio");
			#endif
			break;
		case "rate":
			//Use project marketURL
			#if UNITY_ANDROID
			Application.OpenURL ("market://details?id=com.sampledev.HolidayWS");
			#endif
			break;
		default:
			//Use default marketURL
			#if UNITY_ANDROID
			Application.OpenURL ("market://details?id=com.sampledev.SpaceWordSearchGGL");
			#endif
			break;
		}
	}
	
	void OnEnable ()
	{
	}

	void OnDisable ()
	{
	}
	
}
