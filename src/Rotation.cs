using UnityEngine;

/// <summary>
/// Steering: while enabled, turns the front wheels by the controller's steering input.
/// </summary>
public class Rotation : MonoBehaviour {

	CarControllerV2 car;

	// Use this for initialization
	void Start () {
		car = transform.GetComponent<CarControllerV2>();
	}
	
	// Update is called once per frame
	void Update () {
		car.steer = car.steerInput * car.maxSteer;
	}
}
