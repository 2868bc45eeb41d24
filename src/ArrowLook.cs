using UnityEngine;

/// <summary>
/// Arrow Controller
/// </summary>
public class ArrowLook : MonoBehaviour {

	Vector3 parkingPosition;
	public Transform target;
	Vector3 pos;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Holding the arrow at its own height keeps it turning only around the vertical axis.
		pos =target.position;
		pos.y = transform.position.y;
		transform.LookAt(pos);
	}

}
