using UnityEngine;

public class RotateCameraComplete : MonoBehaviour {

	public GameObject target;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// The camera keeps facing the target while orbiting its vertical axis at 15 degrees per
		// second.
		transform.LookAt (target.transform);
		transform.RotateAround (target.transform.position, Vector3.up, Time.deltaTime * 15);

	}
}
