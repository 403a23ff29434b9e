/// <summary>
/// Level data holding five word-search activities. Each is a WordGrid built from six search words,
/// a 10 by 10 letter array and the scene name Map_01_SpaceShip. The constructor fills the array
/// once. GameControl then reads an entry by its current index through GetActivity and uses
/// NumActivities to wrap that index. Every SearchWord here passes false as its second argument.
/// </summary>
public class LevelOne : ILevel {
	
	private IActivity[] activities;
	private WordSearchActivity wordSearch;

	public LevelOne() {
		// The length of 5 must match the five assignments below; with it, GameControl's (4 + 1) %
		// 5 wraps the last activity back to 0.
		activities = new IActivity[5];
		InitializeActivityDataLevelOne();
	}

	private void InitializeActivityDataLevelOne() {

		WordSearchActivity wordSearch = new WordSearchActivity();

		// Words run through the grid in more than one direction: EINSTEIN reads left to right in
		// row index 7, columns 2 to 9, and NEWTON reads upward in column 7, from row 8 to row 3.
		wordSearch.Grid = new WordGrid(new WordGrid.SearchWord[] {
				new WordGrid.SearchWord("STOKES", false),
				new WordGrid.SearchWord("NEWTON", false),
				new WordGrid.SearchWord("EINSTEIN", false),
				new WordGrid.SearchWord("VOLTA", false),
				new WordGrid.SearchWord("JOULE",false),
				new WordGrid.SearchWord("DALTON",false)
		}, new string[,] { 
			{"C", "A", "L", "Z", "G", "H",  "D", "C", "K", "J"}, 
			{"B", "H", "F", "D", "A", "L",  "T", "O", "N", "H"}, 
			{"K", "S", "J", "T", "L", "C",  "S", "B", "P", "D"}, 
			{"N", "T", "L", "O", "P", "J",  "Q", "N", "T", "C"}, 
			{"D", "O", "S", "B", "U", "D",  "Y", "O", "K", "O"}, 
			{"V", "K", "G", "R", "C", "L",  "V", "T", "N", "G"}, 
			{"C", "E", "M", "F", "E", "H",  "E", "W", "X", "F"}, 
			{"P", "S", "E", "I", "N", "S",  "T", "E", "I", "N"}, 
			{"L", "D", "H", "J", "P", "A",  "G", "N", "C", "H"}, 
			{"F", "B", "A", "S", "L", "M",  "F", "D", "V", "K"}	
		}, "Map_01_SpaceShip");
		
		activities[0] = wordSearch;
		
		// A fresh instance is required here, because setting Grid on the object already stored in
		// activities[0] would change that activity too.
		wordSearch = new WordSearchActivity();
		
		// ROCKET fills the last row from column 4, and MASS starts row 8 at column 0.
		wordSearch.Grid = new WordGrid(new WordGrid.SearchWord[] {
				new WordGrid.SearchWord("ASTRONAUT", false),
				new WordGrid.SearchWord("MASS", false),
				new WordGrid.SearchWord("NOVA",false),
				new WordGrid.SearchWord("ROCKET", false),
				new WordGrid.SearchWord("SHUTTLE", false),
				new WordGrid.SearchWord("SCIENTIST",false)
		}, new string[,] { 
			{"Z", "L", "N", "T", "J", "D","N","P","G","F"}, 
			{"D", "A", "F", "S", "H", "U","T","T","L","E"}, 
			{"V", "O", "S", "I", "O", "P","S","Z","V","T"}, 
			{"N", "T", "J", "T", "W", "K","E","R","U","A"}, 
			{"F", "G", "C", "N", "R", "Z","D","H","V","P"}, 
			{"L", "S", "V", "E", "B", "O","A","O","B","J"}, 
			{"H", "K", "P", "I", "T", "F","N","P","S","H"}, 
			{"V", "Q", "R", "C", "G", "L","D","A","N","L"}, 
			{"M", "A", "S", "S", "D", "H","J","R","U","C"}, 
			{"I", "T", "K", "L", "R", "O","C","K","E","T"}
		}, "Map_01_SpaceShip");

		activities[1] = wordSearch;

		//map 2
		wordSearch = new WordSearchActivity();
		
		// PLANETS reads across row 0 from column 2, and BLACKHOLE fills row 8 from column 0.
		wordSearch.Grid = new WordGrid(new WordGrid.SearchWord[] {
				new WordGrid.SearchWord("BLACKHOLE", false),
				new WordGrid.SearchWord("SATELLITE", false),
				new WordGrid.SearchWord("SUN", false),
				new WordGrid.SearchWord("MOONS", false),
				new WordGrid.SearchWord("ORBIT",false),
				new WordGrid.SearchWord("PLANETS",false)
		}, new string[,] { 
			{"J", "C", "P", "L","A","N","E","T","S","M"}, 
			{"S", "H", "K", "D","T","B","V","R","A","D"}, 
			{"B", "U", "W", "G","I","H","L","C","T","H"}, 
			{"M", "T", "N", "F","B","A","S","Q","E","G"}, 
			{"A", "D", "H", "J","R","N","V","T","L","W"}, 
			{"C", "P", "L", "Z","O","D","C","F","L","P"}, 
			{"T", "G", "Y", "O","N","F","P","S","I","A"}, 
			{"D", "V", "M", "G","T","Q","M","B","T","C"}, 
			{"B", "L", "A", "C","K","H","O","L","E","M"}, 
			{"I", "K", "P", "H","D","G","N","G","J","D"}
		}, "Map_01_SpaceShip");
		
		activities[2] = wordSearch;
		
		//map 3
		wordSearch = new WordSearchActivity();
		
		// SUNSPOT, PHOTON and MAGNETIC lie in rows 2, 4 and 9, each reading left to right.
		wordSearch.Grid = new WordGrid(new WordGrid.SearchWord[] {
				new WordGrid.SearchWord("UMBRA", false),
				new WordGrid.SearchWord("SUNSPOT", false),
				new WordGrid.SearchWord("MAGNETIC",false),
				new WordGrid.SearchWord("TELESCOPE", false),
				new WordGrid.SearchWord("PHOTON", false),
				new WordGrid.SearchWord("NEUTRINO",false)
		}, new string[,] { 
			{"D", "A", "F", "J","P","G","B","K","H","C"}, 
			{"B", "C", "H", "L","D","R","E","W","P","N"}, 
			{"G", "M", "S", "U","N","S","P","O","T","E"}, 
			{"T", "K", "V", "G","C","R","O","L","J","U"}, 
			{"P", "H", "O", "T","O","N","C","F","D","T"}, 
			{"L", "R", "U", "H","D","F","S","Z","V","R"}, 
			{"D", "Q", "M", "K","P","B","E","G","S","I"}, 
			{"J", "C", "B", "F","S","C","L","H","K","N"}, 
			{"F", "H", "R", "M","L","R","E","D","B","O"}, 
			{"B", "M", "A", "G","N","E","T","I","C","R"}
		}, "Map_01_SpaceShip");
		
		activities[3] = wordSearch;		
		
		//map 4
		wordSearch = new WordSearchActivity();
		
		// DISTANT reads right to left along the last row, from column 9 to column 3.
		wordSearch.Grid = new WordGrid(new WordGrid.SearchWord[] {
				new WordGrid.SearchWord("QUASAR", false),
				new WordGrid.SearchWord("DISTANT", false),
				new WordGrid.SearchWord("UNIVERSE",false),
				new WordGrid.SearchWord("LUMINOUS", false),
				new WordGrid.SearchWord("GALACTIC", false),
				new WordGrid.SearchWord("EXTRASOLAR",false)
		}, new string[,] { 
			{"C", "G", "A", "L","A","C","T","I","C","R"}, 
			{"H", "M", "S", "U","F","Q","B","D","A","G"}, 
			{"K", "A", "D", "N","G","U","K","L","P","B"}, 
			{"B", "P", "Q", "I","J","A","O","U","H","F"}, 
			{"L", "S", "F", "V","B","S","P","M","C","J"}, 
			{"A", "N", "H", "E","A","A","Z","I","R","Q"}, 
			{"C", "G", "S", "R","S","R","L","N","F","A"}, 
			{"P", "L", "T", "S","G","K","D","O","Z","H"}, 
			{"D", "X", "F", "E","J","B","C","U","G","F"}, 
			{"E", "C", "B", "T","N","A","T","S","I","D"}
		}, "Map_01_SpaceShip");
		
		activities[4] = wordSearch;		
				
	}


	/// <summary>
	/// Indexes the array directly, so any number outside 0 to 4 throws IndexOutOfRangeException
	/// rather than returning null.
	/// </summary>
	public IActivity GetActivity(int subActivityNum) {
		return activities[subActivityNum];
	}

	public int NumActivities() {
		return activities.Length;
	}

	/// <summary>
	/// Ignores its argument and returns null for every index.
	/// </summary>
	public WordScript[] GetWords(int subActivityNum) {
		return null;
	}

	/// <summary>
	/// Gives the same name for every index. The scene an activity loads comes from
	/// WordSearchActivity.SceneName instead, which reads the grid's levelName.
	/// </summary>
	public string SceneName(int subActivityNum) {
		return "Scene1";
	}
	
}
