using UnityEngine;

/// <summary>
/// Sits on the Main Camera, holds the round's state and ends the round: level complete, crash or traffic violation.
/// </summary>
public class GameController : MonoBehaviour {

	public static bool IsGameOver;
	public static bool IsGamePaused;
	// Index of the car that CarLoad loads next.
	public static int counter;
	public GameObject levelCompletePanel;
	public GameObject gameOverPanel;

	// Use this for initialization
	void Start () {
		// Statics outlive a scene, so each round starts clear.
		IsGameOver = false;
		IsGamePaused = false;
	}

	/// <summary>
	/// Code 1 is level complete, 3 a crash and 4 a traffic violation.
	/// </summary>
	void GameOverMessage(int code){
		Debug.Log("Game over " + code);
		IsGameOver = true;
		GameObject truck = GameObject.Find(PlayerPrefs.GetString("TruckName"));
		truck.SendMessage("SetGameOverWithCrash", true);
		truck.SendMessage("stopAllSounds");
		if(code == 1){
			// The played level's index is "level" - 4, so the next one unlocks at "levels" = index + 2.
			if(PlayerPrefs.GetInt("levels") < PlayerPrefs.GetInt("level") - 2){
				PlayerPrefs.SetInt("levels", PlayerPrefs.GetInt("level") - 2);
				PlayerPrefs.Save();
			}
			levelCompletePanel.SetActive(true);
		}else{
			gameOverPanel.SetActive(true);
		}
	}

	/// <summary>
	/// Hooked to the pause (true) and resume (false) buttons.
	/// </summary>
	public void Pause(bool val){
		IsGamePaused = val;
		GameObject.Find(PlayerPrefs.GetString("TruckName")).GetComponent<CarControllerV2>().Pause(val);
	}
}
