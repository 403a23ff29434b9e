/*
 * Raises the static OnStarted event when the object starts and OnEnded when AnimEnded runs;
 * StartAnim sets the Animator's start bool.
 */
using UnityEngine;

public class EndOfSceneAnim : MonoBehaviour {

	public delegate void Started();
	public static event Started OnStarted;
	public delegate void Ended();
	public static event Ended OnEnded;

	// Use this for initialization
	void Start () {
		if(OnStarted!=null)
			OnStarted();
	}
	
	public void AnimEnded() {
		if(OnEnded!=null)
			OnEnded();
	}

	public void StartAnim() {
		this.GetComponent<Animator>().SetBool("start", true);
	}
}
