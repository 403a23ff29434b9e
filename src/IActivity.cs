/// <summary>
/// Any activity reports the scene it is played in and can load its level.
/// </summary>
public interface IActivity {
	
	string SceneName();
	void LoadLevel();

}
