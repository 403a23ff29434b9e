/*
 * Builds a one-entry level list holding a LevelOne and returns levels by index.
 */
using UnityEngine;


public class Levels {
	
	ILevel[] levels;
	
	public Levels () {
		levels = new ILevel[1];
		levels [0] = new LevelOne ();
	}
	
	public int GetNumLevels () {
		return levels.Length;	
	}
	
	public ILevel GetLevel (int levelNum) {
		// Indices at or past the end fall back to level 0.
		if (levelNum >= levels.Length) {
			levelNum = 0;	
		}
		return levels [levelNum];
	}
}
