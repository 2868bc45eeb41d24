/*
 * Walks a character around a loop of target objects using a CharacterController, and ends the game
 * when it touches the player's trailer or chassis. Each frame it turns toward the current target
 * and moves forward. The first qualifying contact resets the truck and sends a game-over message.
 */
using UnityEngine;

public class CharactersScript : MonoBehaviour 
{

	CharacterController charctercontroller;
	public GameObject[] charcterTargets;
	int counter;
	Vector3 velocity;
	Vector3 lookingDirection;

	[SerializeField]
	float speed; 

	bool cought;

	string trailerName;
	string truckName;

	void Start () 
	{
		charctercontroller = transform.GetComponent<CharacterController>();
		counter = 0;

		trailerName = PlayerPrefs.GetString("TrailerName");
		truckName = PlayerPrefs.GetString("TruckName");
	
	}

	void Update()
	{
		velocity = transform.forward * speed;
		transform.animation.Play ("walk");

		// Within 3 units the target counts as reached, and after the last target the index wraps
		// to 0, so the route repeats forever.
		if(Vector3.Distance(transform.position , charcterTargets[counter].transform.position) < 3)
		{
			if(counter == charcterTargets.Length - 1)
			{
				counter = 0;
			}
			else{
				counter ++;
			}
		}

		// The target's height is replaced with the character's own, so LookAt turns it only around
		// the vertical axis.
		lookingDirection = new Vector3(charcterTargets[counter].transform.position.x, transform.position.y, charcterTargets[counter].transform.position.z);
		transform.LookAt(lookingDirection);


		velocity.y -= 18*Time.deltaTime;
		charctercontroller.SimpleMove(velocity);
		velocity = Vector3.zero;

	}

	void OnCollisionStay(Collision collisionInfo) {

		foreach(ContactPoint contact in collisionInfo.contacts){

			if(contact.otherCollider.gameObject.name == trailerName || contact.otherCollider.gameObject.name == "Chassis")
			{
			
				// cought is never cleared, so later contacts never reset the truck or send a
				// second game over.
				if(!cought)
				{
					cought = true;
					
					GameObject.Find(truckName).GetComponent<CarControllerV2>().Reset();
					
					GameObject.Find("Main Camera").SendMessage("GameOverMessage",3);	
				}
			
			}
		}
	}

}
