// The engine's part, and no more: builds each scene in code as the editor would wire it, runs its
// frames at 60 a second, and takes a line at a time from standard input (see the README).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Program {

	private static Dictionary<string, GameObject> objects = new Dictionary<string, GameObject> ();
	private static string scene;
	private static MonoBehaviour script;

	public static void Main (string[] args) {
		PlayerLoop.Reset ();
		if (args.Length > 1)
			foreach (string pair in args[1].Split (',', StringSplitOptions.RemoveEmptyEntries)) {
				string[] keyValue = pair.Split ('=');
				PlayerPrefs.SetInt (keyValue[0], int.Parse (keyValue[1]));
			}
		scene = null;
		Application.LoadLevel (args[0]);
		Frame ();
		string line;
		while (script != null && (line = Console.ReadLine ()) != null) {
			string[] words = line.Split (' ');
			if (words[0] == "wait") {
				for (int i = (int)Math.Round (float.Parse (words[1]) * 60); i > 0 && script != null; i--)
					Frame ();
			} else if (words[0] == "where") {
				Transform found = objects[words[1]].transform;
				Console.WriteLine (words[1] + " at " + found.position + " facing " + found.forward);
			} else {
				// as Unity's OnClick calls the method that the button is wired to
				MethodInfo button = script.GetType ().GetMethod (words[0]);
				button.Invoke (script, button.GetParameters ().Length > 0 ? new object[] { words[1] } : null);
			}
			Frame ();
		}
	}

	// A scene that a script loaded is built first; one not in this project ends the run.
	private static void Frame () {
		if (Application.loadedLevelName != scene)
			script = Build (scene = Application.loadedLevelName);
		if (script != null)
			PlayerLoop.Frame (1 / 60f);
		if (Application.loadedLevelName != scene)
			Frame ();
	}

	public static MonoBehaviour Build (string name) {
		objects.Clear ();
		if (name == "MainMenu") {
			MianMenu menu = Make ("MainMenu").AddComponent<MianMenu> ();
			menu.SettingPanel = Make ("SettingPanel");
			menu.SettingPanel.SetActive (false);
			menu.mainpanel = Make ("mainpanel");
			menu.LoadingPanel = Make ("LoadingPanel");
			menu.LoadingPanel.SetActive (false);
			menu.backbtn = Make ("backbtn");
			menu.On = Make ("On").AddComponent<Button> ();
			menu.Off = Make ("Off").AddComponent<Button> ();
			menu.wheel = Make ("wheel");
			menu.wheel.AddComponent<Animation> ();
			// the middle half of the screen
			menu.startX = menu.startY = 0.25f;
			menu.valueX = menu.valueY = 5000;
			return menu;
		}
		if (name == "LevelSelection") {
			LevelSelection levels = Make ("LevelSelection").AddComponent<LevelSelection> ();
			for (int i = 2; i <= 10; i++)
				typeof (LevelSelection).GetField ("lock" + i).SetValue (levels, Make ("lock" + i));
			levels.loadingPanel = Make ("loadingPanel");
			levels.loadingPanel.SetActive (false);
			return levels;
		}
		if (name == "Bridge") {
			ShipMovement ship = Make ("ship").AddComponent<ShipMovement> ();
			ship.character = ship.gameObject;
			ship.cube = new GameObject[] { Make ("cube1", 0, 10), Make ("cube2", 10, 10), Make ("cube3", 10, 0) };
			// the camera orbits a bike ten units away
			RotateCameraComplete camera = Make ("camera", 0, -10).AddComponent<RotateCameraComplete> ();
			camera.target = Make ("bike");
			return ship;
		}
		return null;
	}

	private static GameObject Make (string name, float x = 0, float z = 0) {
		GameObject made = new GameObject (name);
		made.transform.position = new Vector3 (x, 0, z);
		objects[name] = made;
		return made;
	}
}
