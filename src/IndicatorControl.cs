/*
 * Tracks the car's left and right turn indicators, toggles an interior camera, and ends the game
 * on traffic faults. Update compares steering with the indicator state while the car is inside a
 * junction trigger. Trigger callbacks set the junction flag or detect a stop-line hit. The public
 * switch methods are driven by UI buttons and do nothing until the tutorial has finished, or while
 * the game is over or paused.
 */
using UnityEngine;

public class IndicatorControl : MonoBehaviour {

	private bool rightIndication;
	private bool leftIndication;
	public GameObject rightIndicatorLight;
	public GameObject leftIndicatorLight;
	CarControllerV2 car;
	bool gameOver;
	bool inJunction;
	bool camChanged;
	public GameObject innerCam;
	public GameObject rightInner;
	public GameObject leftInner;
	AudioClip crashSound;
	
	// Use this for initialization
	void Start () 
	{
		camChanged= false;
		car= transform.GetComponent<CarControllerV2>();
		rightIndication=false;
		leftIndication=false;
		crashSound= Resources.Load <AudioClip>("Sounds/HardCrash");
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Once the game is over, this silences both indicator sounds, and it repeats every frame
		// after that.
		if(GameController.IsGameOver)
		{
			rightIndicatorLight.GetComponent<AudioSource>().enabled=false;
			leftIndicatorLight.GetComponent<AudioSource>().enabled=false;
		}
		// Steering beyond 0.25 either way counts as a turn, but only inside a "square" trigger
		// (inJunction) and above 2.5 speed.
		if(car.steerInput > 0.25f && car.steerInput <= 1.0f && inJunction)
		{
			// Example: with steerInput at 0.5 and speed 3 in a junction, and the right indicator
			// off, the car is reset and message 4 is scheduled for 2 seconds later. gameOver
			// blocks any repeat.
			if(rigidbody.velocity.magnitude>2.5f )
			{
				if(!rightIndication)
				{
					if(!gameOver)
					{
						gameOver=true;
						Invoke("trafficViolation",2.0f);
						car.Reset();
					}
				}
			}
		}
		
		if(car.steerInput < -0.25f && car.steerInput >= -1.0f && inJunction)
		{
			if(rigidbody.velocity.magnitude>2.5f)
			{
				if(!leftIndication)
				{
					if(!gameOver)
					{
						gameOver=true;
						Invoke("trafficViolation",2.0f);
						car.Reset();
						
					}
				}
				
			}
		}
		
		

	}


	public void switchRightIndicator()
	{
		if(Help.helped && !GameController.IsGameOver && !GameController.IsGamePaused)
		{
			if(!rightIndication)
			{
				// Turning one indicator on always turns the other off, so at most one is active at
				// a time.
				rightIndication=true;
				
				leftIndication=false;
				rightInner.SetActive(true);
				leftInner.SetActive(false);
				rightIndicatorLight.SetActive(true);
				leftIndicatorLight.SetActive(false);
			}
			else
			{
				
				rightInner.SetActive(false);
				leftInner.SetActive(false);
				rightIndicatorLight.SetActive(false);
				rightIndication=false;
			}
		}
	}

	public void switchLeftIndicator()
	{
		if(Help.helped && !GameController.IsGameOver && !GameController.IsGamePaused)
		{
			if(!leftIndication)
			{
				leftIndication=true;
				rightIndication=false;
				
				rightInner.SetActive(false);
				leftInner.SetActive(true);
				
				leftIndicatorLight.SetActive(true);
				rightIndicatorLight.SetActive(false);
				
				
			}else
			{
				rightInner.SetActive(false);
				leftInner.SetActive(false);
				leftIndicatorLight.SetActive(false);
				leftIndication=false;
			}
		}

	}



	void OnTriggerEnter (Collider box)
	{
		// A stop trigger counts as a crash: the car is reset, a crash sound plays, and message 3
		// follows 0.1 seconds later. This is skipped if a fault has already set gameOver.
		if (box.collider.tag=="stop" && !gameOver)
		{
			
			gameOver=true;
			audio.PlayOneShot(crashSound);
			car.Reset();
			Invoke("crashed",0.1f);
			
		}
		
		// inJunction is true only while inside a "square" trigger and cleared on exit.
		if (box.collider.tag=="square")
		{
			inJunction=true;
		}
	}
	void OnTriggerExit (Collider box)
	{
		if (box.collider.tag=="square")
		{
			inJunction=false;
		}
	}
	
	public void camSwitch()
	{
		
		if(Help.helped && !GameController.IsGameOver && !GameController.IsGamePaused)
		{
			// camChanged mirrors whether the inner camera is active, and it flips on each accepted
			// press.
			if(!camChanged)
			{
				innerCam.SetActive(true);
				camChanged=true;
			}
			else
			{
				innerCam.SetActive(false);
				camChanged=false;
			}
		}
		
	}
	
	
	void crashed()
	{
		GameObject.Find("Main Camera").SendMessage("GameOverMessage",3);
	}
	/// <summary>
	/// Message 4 marks a traffic violation, which is separate from crash message 3.
	/// </summary>
	void trafficViolation()
	{
		GameObject.Find("Main Camera").SendMessage("GameOverMessage",4);
		
		
	}
}
