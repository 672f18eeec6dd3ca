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
		// on to the next cube, and after the last it starts again at the first.
		character.transform.LookAt (cube [index].transform);
		character.transform.position = Vector3.MoveTowards (character.transform.position, cube [index].transform.position, 5 * Time.deltaTime);

		float distance = Vector3.Distance (character.transform.position, cube [index].transform.position);

		if (distance <= 0.5f) {
			index++;
			if (index == cube.Length) {
				index = 0;
			}
		}
	}
}
