using UnityEngine;

public class GameManager : MonoBehaviour {

	// Set from the start: an interstitial is due until the menu shows one.
	public static bool adMobBool = true;
}
