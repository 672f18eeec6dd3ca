/*
 * Runs the example program from xUnit. Each test passes a scene, comma-separated prefs and
 * `|`-separated input lines to Main, captures standard output, and checks that the expected lines
 * appear in order. The engine's static state carries over from one Main call to the next. So the
 * constructor and Main's PlayerLoop.Reset put it back before each case, and the Share test relies
 * on it to call Build and PlayerLoop.Frame directly after a run.
 */
using System;
using System.IO;
using System.Linq;
using StbImageSharp;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class JobTests {

	/// <summary>
	/// xUnit builds a new instance for each case, so these two flags start the same every time;
	/// PlayerLoop.Reset in Main clears prefs, pause and the ad instance but not these.
	/// </summary>
	public JobTests () {
		MianMenu.sound = true;
		GameManager.adMobBool = true;
	}

	static string Run (string scene, string prefs, string input) {
		StringWriter output = new StringWriter ();
		// When the reader runs out, ReadLine gives null and Main's loop ends, so an empty input
		// only loads the scene and runs its first frames.
		Console.SetIn (new StringReader (input.Replace ('|', '\n')));
		Console.SetOut (output);
		Program.Main (new string[] { scene, prefs });
		return output.ToString ();
	}

	// Each part of expected is printed after the one before it, and absent is not printed.
	static void Check (string output, string expected, string absent) {
		int at = 0;
		foreach (string part in expected.Split ('|')) {
			// Searching from the last match makes the order matter: a part printed before the one
			// it follows in expected is not found.
			at = output.IndexOf (part, at);
			Assert.True (at >= 0, part + " is not printed in its place:\n" + output);
		}
		if (absent != null)
			Assert.DoesNotContain (absent, output);
	}

	/// <summary>
	/// A wait of 4.9 seconds becomes Math.Round(4.9 * 60) = 294 frames in Main, and the following
	/// 0.2 adds 12 more.
	/// </summary>
	[Theory]
	[InlineData ("", "wait 4.9|where wheel|wait 0.2", "splash shown|banner main4 up|interstitial 1 shown|LoadingPanel shown|wheel at|banner main1 up|banner main4 down|LoadingPanel hidden", null)]
	[InlineData ("ADSUNLOCK=1", "", "banner main4 up", "interstitial")]
	[InlineData ("", "Setting|back", "banner settting up|banner main4 down|SettingPanel shown|banner settting down|SettingPanel hidden", null)]
	[InlineData ("", "wait 5|play", "banner main1 up|banner main1 down|scene BikeSelection loaded", null)]
	[InlineData ("", "PrivacyPolicy|MoreGames|RateUs", "open https://policy.example/p/privacy-policy.html|open https://play.google.com/store/apps/dev?id=|open https://play.google.com/store/apps/details?id=", null)]
	[InlineData ("", "startAnim|stopAnim", "wheel plays wheelAnimation|wheel stops wheelAnimation", null)]
	public void MainMenu (string prefs, string input, string expected, string absent) {
		Check (Run ("MainMenu", prefs, input), expected, absent);
	}

	/// <summary>
	/// Main splits prefs such as lvl2=1,lvl10=1 on commas and equals signs and stores each pair
	/// with PlayerPrefs.SetInt before the scene loads.
	/// </summary>
	[Theory]
	[InlineData ("lvl2=1,lvl10=1", "", "lock2 hidden|lock10 hidden", "lock3 hidden")]
	[InlineData ("", "Levels Level3|wait 4.9|where loadingPanel|wait 0.1", "interstitial 1 shown|loadingPanel shown|banner lvlselect3 up|banner lvlselect down|loadingPanel at|banner lvlselect3 down|scene Level3 loaded", null)]
	[InlineData ("ADSUNLOCK=1", "Levels Level3", "loadingPanel shown", "interstitial")]
	[InlineData ("", "Back", "banner lvlselect down|scene BikeSelection loaded", null)]
	public void LevelSelection (string prefs, string input, string expected, string absent) {
		Check (Run ("LevelSelection", prefs, input), expected, absent);
	}

	[Theory]
	// past the third cube, on the way back to the first
	[InlineData ("wait 6|where ship", "ship at (8.83, 0.00, 1.58) facing (-0.72, 0.00, 0.69)")]
	[InlineData ("wait 6|where camera", "camera at (-10.00, 0.00, 0.09) facing (1.00, 0.00, -0.01)")]
	public void Bridge (string input, string expected) {
		Check (Run ("Bridge", "", input), expected, null);
	}

	[Fact]
	public void Sound () {
		Check (Run ("MainMenu", "", "off|on|off"), "On disabled|Off disabled|On enabled|On disabled|Off enabled|Off disabled|On enabled", null);
		// Each scene applies the choice again on load.
		Check (Run ("MainMenu", "", ""), "Off disabled", "On disabled");
		// The last press in the first run was off, and MianMenu.sound keeps that across runs
		// within this test.
		Run ("LevelSelection", "", "");
		// Main's reset sets pause to false, so true here comes from the LevelSelection scene
		// applying the sound choice as it loads.
		Assert.True (AudioListener.pause);
	}

	[Fact]
	public void Share () {
		// a red pixel at the bottom left of the middle half of the screen
		Screen.pixels[(120 * Screen.width + 160) * 3] = 255;
		string output = Run ("MainMenu", "", "shareScreenshot");
		Check (output, "intent sent: setAction(android.content.Intent.ACTION_SEND) addFlags(1) putExtra(android.content.Intent.EXTRA_STREAM, getUriForFile(|.fileprovider, java.io.File(" + Application.persistentDataPath + "|EXTRA_TEXT, Come, Compete|EXTRA_SUBJECT, Can you do that?) setType(image/png)", null);
		// The file's path is read back from the printed intent, between java.io.File( and the next
		// closing bracket.
		ImageResult png = ImageResult.FromMemory (File.ReadAllBytes (output.Split ("java.io.File(")[1].Split (')')[0]), ColorComponents.RedGreenBlue);
		Assert.Equal (320, png.Width);
		Assert.Equal (240, png.Height);
		// the PNG's rows run from the top
		Assert.Equal (255, png.Data[239 * 320 * 3]);
		// A sum of 255 means every other byte of the image is zero.
		Assert.Equal (255, png.Data.Sum (b => b));

		// A second press while the capture runs sends nothing.
		StringWriter second = new StringWriter ();
		Console.SetOut (second);
		MianMenu menu = (MianMenu)Program.Build ("MainMenu");
		menu.shareScreenshot ();
		menu.shareScreenshot ();
		PlayerLoop.Frame (1 / 60f);
		// Splitting on a phrase that appears once gives two pieces, so exactly one intent is sent
		// for the two presses and the frame.
		Assert.Equal (2, second.ToString ().Split ("intent sent").Length);
	}
}
