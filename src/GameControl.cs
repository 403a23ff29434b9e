using UnityEngine;
using System;

/// <summary>
/// Single object that lives across scenes; it holds the level and the current puzzle index and
/// saves progress in PlayerPrefs.
/// </summary>
public class GameControl : MonoBehaviour {
	
	public static GameControl control;

	private ILevel level;
	private int currentSubActivity;

	public bool showLink = false;
	
	void Awake () {
		// This environment variable is set before any other work in Awake.
		Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");
		if(control==null) {

			DontDestroyOnLoad(gameObject);
			control = this;
			currentSubActivity = 0;
			level = new LevelOne();
		} else if(control!=this) {
			// Only this component is removed, not its GameObject; Load below still runs on this
			// copy.
			Destroy(this);
		}
		// Runs on every Awake, so the saved index overrides the 0 set just above.
		Load();
	}

	/// <summary>
	/// The saved index isn't checked against NumActivities, so a stored value that is out of range
	/// makes GetActivity throw.
	/// </summary>
	public IActivity GetSubActivity() { 
		return level.GetActivity(currentSubActivity);
	}

	public int CurrentSubActivity {
		get {return currentSubActivity;}
		set {currentSubActivity = value;}
	}

	/* 
	 * This method is used when a sublevel is completed.
	 * It determines what the next activity will be based on the current level
	 * (and possibly the activity progress for each level).
	 */
	public bool IncrementSubActivity() {
		//increment the number of Done sub-activities
		int numDone = PlayerPrefs.HasKey("numDone") ? PlayerPrefs.GetInt("numDone") + 1 : 1;
		
		PlayerPrefs.SetInt("numDone", numDone);
		
		// Wraps around: with 5 activities, index 4 moves back to 0.
		currentSubActivity=(currentSubActivity+1) % this.level.NumActivities();
		
		//save the current activity
		Save();
		
		// True on every fifth puzzle finished (5, 10, 15...); the numDone>=2 test adds nothing
		// beyond the %5 test.
		if(numDone>=2 && numDone%5==0) {
			return true;
		}
		
		return false;
	}


	/* 
	 * This method should be called, when player has finished all current sub activities, leading
	 * to the introduction of new "levels" - called from Map_XX_Complete and BuyFull Scripts
	 */
	public void LoadParentGate() {
		StartCoroutine(SceneFadeInOut.fader.FadeToWhite("ParentGate"));
	}

	public void LoadBuyFull() {
		StartCoroutine(SceneFadeInOut.fader.FadeToWhite("BuyFull"));
	}

	public void LoadMoreScreen() {
		StartCoroutine(SceneFadeInOut.fader.FadeToWhite("More"));
	}
	
	//"main menu" can mean different things at different times
	public void LoadMainMenu() {
		StartCoroutine(SceneFadeInOut.fader.FadeToWhite("MainMenu"));
	}
	
	public void LoadSceneOne() {
		string sceneName = "MainMenu";
		if(this.level!=null) {
			sceneName="Map_01_SpaceShip";
		}
		StartCoroutine(SceneFadeInOut.fader.FadeToWhite(sceneName));
	}

	public void LoadSceneTwo() {
		string sceneName = "BuyFull";
		//if the full version is not active 
		if(!PlayerPrefs.HasKey("numDone") || 
		   PlayerPrefs.GetInt("numDone") <10) {
			sceneName="Map_02_Crematoria";
		}
		StartCoroutine(SceneFadeInOut.fader.FadeToWhite(sceneName));
	}
	
	/* 
	 * This method can be called to load the next activity (whatever that means)
	 */

	public void LoadNext() {

		string sceneName = "MainMenu";
		if(level!=null) {
			IActivity subAct = this.level.GetActivity(currentSubActivity);
			sceneName = subAct.SceneName();
		} else {
			//set the next level to be the default first level and the current sublevel to be 0
			this.currentSubActivity=0;
			level = new LevelOne();
			IActivity subAct = this.level.GetActivity(currentSubActivity);
			sceneName = subAct.SceneName();
		}

		StartCoroutine(SceneFadeInOut.fader.FadeToWhite(sceneName));
	}
	
	
	/* 
	 * Use Playerprefs to save current level, and progress for each level
	 */
	public void Save() {
		//store level activity
		PlayerPrefs.SetInt("currentSubLevel", currentSubActivity);
	}
	
	public void ResetLevels() {
		currentSubActivity = 0;
		Save();
	}
	
	public void Load() {
		//load current sublevel
		if(PlayerPrefs.HasKey("currentSubLevel")) {
			currentSubActivity = PlayerPrefs.GetInt("currentSubLevel");
		} else {
			currentSubActivity = 0;
		}
	}
}
