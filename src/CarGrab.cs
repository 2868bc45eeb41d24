/*
 * Lets the on-foot character Max board and leave a nearby vehicle. Update checks every object
 * tagged Truck and shows the sit button when Max is within 2 units of one, remembering that one as
 * car. isNear hides Max, parents him to car, enables its Rotation, swaps the joystick for the
 * driving controls and points the camera follow at the trailer named in PlayerPrefs. leaveCar
 * undoes these steps and follows Max again. Both skip this work while the game is paused or over.
 */
using UnityEngine;

/// <summary>
/// This Script handle the functionality when Main character(person) tries to get on the truck.
/// </summary>
public class CarGrab : MonoBehaviour {
	
	public GameObject[] cars;
	float dist;
	public GameObject Max;
	GameObject car;
	public GameObject controls;
	public GameObject joustick;
	bool startDrive;
	bool sitting;
	public GameObject sitButton;
	public GameObject leaveButton;

	string TrailerName;
	GameObject trailer;
	public GameObject camSwitch0;
	public GameObject camSwitch1;
	
	// Use this for initialization
	void Start () {
		TrailerName = PlayerPrefs.GetString("TrailerName");
		cars = GameObject.FindGameObjectsWithTag("Truck");
		trailer = GameObject.Find(TrailerName);
		startDrive = false;
		sitting = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(Max.activeSelf && !GameController.IsGamePaused  && !GameController.IsGameOver){
			foreach(GameObject c in cars){
				dist = Vector3.Distance(Max.transform.position,   c.transform.position);
				// The loop stops at the first car in range. A car out of range hides the button
				// only until a later one in range shows it again, and no car shows it while Max is
				// sitting.
				if(dist < 2f && sitting == false){
					car = c;
					sitButton.SetActive(true);
					break;
				}else{
					sitButton.SetActive(false);
				}
			}
		}
		
	}
	
	public void isNear(){
		startDrive = true;
		if(car != null  && !GameController.IsGamePaused  && !GameController.IsGameOver){
			// Zeroing the velocity before Rotation is enabled starts the drive from rest.
			car.gameObject.rigidbody.velocity = new Vector3(0,0,0);
			car.GetComponent<Rotation>().enabled = true;		
			controls.SetActive(true);
			joustick.SetActive(false);
			sitButton.SetActive(false);
			leaveButton.SetActive(true);
			GameObject.Find("Main Camera").GetComponent<SmoothFollow>().distance = 10;
    		GameObject.Find("Main Camera").GetComponent<SmoothFollow>().height = 4;
			GameObject.Find("Main Camera").GetComponent<SmoothFollow>().SetTarget(trailer.transform);
			Max.SetActive(false);
			sitting = true;
			Max.transform.parent = car.transform;
			// Max rides along as a hidden child at this offset, so he reappears beside the car
			// when he leaves it.
			Max.transform.localPosition = new Vector3(1.3f,0.5f,0);
		}
	}
	
	public void setFalse(){
		startDrive = false;
	}
	
	public void leaveCar(){
		if(sitting  && !GameController.IsGamePaused  && !GameController.IsGameOver){
			car.gameObject.rigidbody.velocity = Vector3.zero;
			car.GetComponent<Rotation>().enabled = false;
			
			if(camSwitch0.activeSelf){
				camSwitch0.SetActive(false);
			}
			if(camSwitch1.activeSelf){
				camSwitch1.SetActive(false);
			}
			controls.SetActive(false);
			joustick.SetActive(true);
			sitButton.SetActive(true);
			leaveButton.SetActive(false);
			 GameObject.Find("Main Camera").GetComponent<SmoothFollow>().distance = 3.25f;
		    	GameObject.Find("Main Camera").GetComponent<SmoothFollow>().height = 0.75f;
			GameObject.Find("Main Camera").GetComponent<SmoothFollow>().SetTarget(Max.transform);
			Max.SetActive(true);
			sitting = false;
			Max.transform.parent = null;
			// Max has no parent at this point, so this sets his world facing to 90 degrees about
			// Y.
			Max.transform.localRotation = Quaternion.Euler(0,90,0);
			
			// Clearing car lets the next Update choose a vehicle afresh.
			car =null ;
		}
		
	}
	
}
