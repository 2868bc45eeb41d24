using UnityEngine;

/// <summary>
/// This scripts gets collision event for standard Colliders.But not for wheelcolliders.
/// </summary>
public class CarCollision : MonoBehaviour {

	bool gameOver = false;
	GameObject body;
	AudioClip crash;


	// Use this for initialization
	void Start () {
		body = GameObject.Find("FireTruckBody");
		crash = Resources.Load<AudioClip>("Sounds/HardCrash");
	}
	
	// Update is called once per frame
	void Update () {

	}
	void OnCollisionEnter(Collision colided){
		// A hit counts only when the truck's collider named "FIRE_TRUCK" touches something tagged
		// "stop" or "terrain".
		foreach(ContactPoint contact in colided.contacts){
			if(contact.otherCollider.tag == "stop" || contact.otherCollider.tag =="terrain"){
				// gameOver keeps the crash sound and game-over message to a single time, even
				// though both enter and stay run this check.
				if(contact.thisCollider.name =="FIRE_TRUCK" && gameOver == false){
					gameOver = true;
					audio.PlayOneShot(crash);
					// The value 3 is the code sent for a crash; the level-complete path sends 1.
					Camera.main.GetComponent<GameController>().SendMessage("GameOverMessage",3);
				}
			}
		}
	}
	
	/// <summary>
	/// Repeats the enter check so a contact that began before the conditions held still ends the
	/// game.
	/// </summary>
	void OnCollisionStay(Collision colided){
		foreach(ContactPoint contact in colided.contacts){
			if(contact.otherCollider.tag == "stop" || contact.otherCollider.tag =="terrain"){
				if(contact.thisCollider.name =="FIRE_TRUCK" && gameOver == false){
					gameOver = true;
					audio.PlayOneShot(crash);
					Camera.main.GetComponent<GameController>().SendMessage("GameOverMessage",3);
				}
			}
		}
	}
}
