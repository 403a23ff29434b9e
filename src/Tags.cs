/*
 * Holds string constants used as keys and scene names, read elsewhere without needing an instance.
 */
using UnityEngine;

public class Tags : MonoBehaviour {
	public const string doors = "doors";
	public const string currentFree = "currentFree";
	public const string gridNum = "gridNum";
	public const string buyFull= "BuyFull";
	public const string parentGate = "ParentGate";
	public const string mainMenu = "MainMenu";
	public const string santaScene = "Scene1";
	public const string moreScene = "More";
	/// <summary>
	/// scene1 through scene7 map numbered scenes to scene names; several of them share the same
	/// name.
	/// </summary>
	public const string scene1 = "Map_01_SpaceShip";
	public const string scene2 = "Map_02_Crematoria";
	public const string scene3 = "Map_01_SpaceShip";
	public const string scene4 = "Map_01_SpaceShip";
	public const string scene5 = "Map_01_SpaceShip";
	public const string scene6 = "Map_01_SpaceShip";
	public const string scene7 = "Map_01_SpaceShip";

}
