using UnityEngine;

/// <summary>
/// Loading scene: saves the names of the player's truck and trailer and loads the chosen level.
/// </summary>
public class LevelLoader : MonoBehaviour {

	public string truckName;
	public string trailerName;

	// Use this for initialization
	void Start () {
		PlayerPrefs.SetString("TruckName", truckName);
		PlayerPrefs.SetString("TrailerName", trailerName);
		PlayerPrefs.Save();
		// LevelSelectionScript saves the level's scene index as "level".
		Application.LoadLevel(PlayerPrefs.GetInt("level"));
	}
}
