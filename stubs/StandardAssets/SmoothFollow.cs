// Stand-in for the SmoothFollow camera script of Unity's standard assets: no smoothing, the camera is put behind and above its target.
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;

	public void SetTarget(Transform t) { target = t; }

	// Puts the camera distance behind and height above the target, looking at it.
	void LateUpdate()
	{
		if (target == null)
			return;
		transform.position = target.position - target.forward * distance + new Vector3(0, height, 0);
		transform.LookAt(target.position);
	}
}
