/// <summary>
/// Activity backed by a WordGrid; SceneName and LoadLevel both read its levelName, so Grid must be
/// set first.
/// </summary>
public class WordSearchActivity : IActivity {

	private WordGrid grid;

	public string SceneName() {
		return this.grid.levelName;
	}

	public WordGrid Grid 
	{
		get { return this.grid; }
		set { this.grid=value; }
	}

	public void LoadLevel() {
		UnityEngine.Application.LoadLevel(this.grid.levelName);
	}

}
