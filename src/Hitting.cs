using UnityEngine;

public class Hitting : MonoBehaviour {

	public GameObject fire;
	bool crashed;
	// Use this for initialization
	void Start () 
	{
		crashed=false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter (Collision coll)
	{
		// Any untagged collider counts as a crash; fire shows at once and the game ends 5 seconds
		// later.
		if(coll.collider.tag=="Untagged" && !crashed)
		{
			crashed=true;
			fire.SetActive(true);
			Invoke("gameCrashed",5);
		}
		
		// crashed stops a later hit from scheduling another game over.
		if (coll.collider.tag=="water" && !crashed)
		{
			crashed=true;
			// The water collider is switched off so the vehicle sinks through it.
			coll.collider.GetComponent<BoxCollider>().enabled=false;
			// The camera is unparented at its world position so it stays behind while the
			// vehicle sinks.
			Vector3 temp=GameObject.Find("Jet Camera").transform.position;
		GameObject.Find("Jet Camera").transform.parent=null;
		GameObject.Find("Jet Camera").transform.position=temp;
		
			Invoke("gameCrashed",3.0f);
		}
	}
	void gameCrashed()
	{
		GameObject.Find("Main Camera").GetComponent<GameController>().SendMessage("GameOverMessage",3);
	}
}
