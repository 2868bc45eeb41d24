/*
 * When something enters this trigger, it stops the camera follow and drops that object 8 units
 * below this trigger's local position. After 2 seconds it sends game-over message 3 to the main
 * camera.
 */
using UnityEngine;

public class Drowned : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void  OnTriggerEnter ( Collider other  )
	{
		GameObject.Find("Main Camera").GetComponent<SmoothFollow>().enabled=false;
		other.transform.localPosition= new Vector3(transform.localPosition.x, transform.localPosition.y-8.0f, transform.localPosition.z);
		Invoke("sendMessageNow",2.0f);
		
		
	}
	void sendMessageNow()
	{
		GameObject.Find("Main Camera").SendMessage("GameOverMessage",3);
		
	}
}
