using UnityEngine;

/// <summary>
/// One activity, which can load its level and report its scene name.
/// </summary>
public interface IActivity  {
	void LoadLevel();
	string SceneName ();
}
