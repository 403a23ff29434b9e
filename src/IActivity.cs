/// <summary>
/// Any activity reports the scene it is played in.
/// </summary>
public interface IActivity {
	
	string SceneName();

}
