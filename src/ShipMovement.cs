using UnityEngine;

public class ShipMovement : MonoBehaviour {

	public GameObject character;
	private int index;
	public GameObject[] cube;

	// Use this for initialization
	void Start () {
		index = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// The character moves toward cube[index] at 5 units per second. Within 0.5 units it moves
		// on, and the index wraps after 1, so only the first two cubes are used.
		character.transform.LookAt (cube [index].transform);
		character.transform.position = Vector3.MoveTowards (character.transform.position, cube [index].transform.position, 5 * Time.deltaTime);

		float distance = Vector3.Distance (character.transform.position, cube [index].transform.position);

		if (distance <= 0.5f) {
			index++;
			if (index == 2) {
				index = 0;
			}
		}
	}
}
