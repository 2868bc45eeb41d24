/*
 * Loads a line of vehicles one at a time. When a collider named Chassis enters this trigger, the
 * current entry of cars, picked by the shared GameController.counter, is stopped, stripped of its
 * driving components and rigidbody, and placed at the matching entry of positions. After 1.5 s
 * nextCar wakes the next vehicle, moves the camera to it and moves Parking to its slot in
 * parkings. Past the last car, controls are hidden and after 2 s GameController gets
 * GameOverMessage 1. positions and parkings need at least as many entries as cars, in matching
 * order.
 */
using UnityEngine;

/// <summary>
/// Car load.
/// </summary>
public class CarLoad : MonoBehaviour {
	
	public GameObject controls;
	public GameObject[] cars ;
	public GameObject[] parkings;
	public GameObject[] positions;
	public GameObject parking;
	public GameObject truck;
	public GameObject trailer;
	
	
	public float height = 3f;
	public float distance = 8f;
	
	// Use this for initialization
	void Start () {
		// The counter is static, so it has to be reset on each load.
		GameController.counter = 0 ;
		truck = GameObject.Find(PlayerPrefs.GetString("TruckName"));
		trailer = GameObject.Find(PlayerPrefs.GetString("TrailerName"));
		parking = GameObject.Find("Parking");
	
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter(Collider entered){
		// The counter check ignores trigger entries after the last car.
		if(entered.collider.name == "Chassis" && GameController.counter < cars.Length){
			// Reset runs while the controller still exists, so the vehicle's motion is zeroed
			// before its rigidbody is removed.
			cars[GameController.counter].GetComponent<CarControllerV2>().Reset();
			Destroy(cars[GameController.counter].GetComponent<Rotation>());
			Destroy(cars[GameController.counter].GetComponent<CarControllerV2>());
			AntiRollBar[] rolls = cars[GameController.counter].GetComponents<AntiRollBar>();
			foreach(AntiRollBar curr in rolls){
				Destroy(curr);
			}	
			cars[GameController.counter].transform.position = positions[GameController.counter].transform.position;
			cars[GameController.counter].transform.rotation = positions[GameController.counter].transform.rotation;
			// Removes the object named wheels plus the counter, e.g. wheels0 for the first car.
			Destroy(GameObject.Find("wheels" +GameController.counter));
			Destroy(cars[GameController.counter].GetComponent<Rigidbody>());
			// With three cars the counter goes 0, 1, 2, 3; the third entry makes it 3, and that
			// nextCar call, seeing 3 equal cars.Length, ends the run.
			GameController.counter++;
			Invoke("nextCar",1.5f);
		
		}
	}
	
	void nextCar(){
		if(GameController.counter < cars.Length){
			cars[GameController.counter].GetComponent<Rotation>().enabled = true;
			cars[GameController.counter].GetComponent<CarControllerV2>().enabled = true;
			cars[GameController.counter].GetComponent<Rigidbody>().isKinematic = false;
			Camera.main.GetComponent<SmoothFollow>().SetTarget(cars[GameController.counter].transform);
			Camera.main.GetComponent<SmoothFollow>().distance = distance;
			Camera.main.GetComponent<SmoothFollow>().height = height;
			parking.transform.position = parkings[GameController.counter].transform.position;
		}else{
			controls.SetActive(false);
			Invoke("completion",2f);
		}
	}
	
	
	void completion(){
		Camera.main.GetComponent<GameController>().SendMessage("GameOverMessage",1);
	}
}
