/*
 * Serializable container for a private WordGrid array, built by an empty constructor.
 */
using UnityEngine;

[System.Serializable]
public class Grids {

	private WordGrid[] grids;


	public Grids() {
	}
	
}
