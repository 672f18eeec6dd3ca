using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.IO;

using StartApp;

using admob;

/// <summary>
/// Main menu with the sound toggle, settings panel, store links, screenshot sharing, and timed
/// banner and interstitial ads.
/// </summary>
public class MianMenu : MonoBehaviour {

	public GameObject SettingPanel, mainpanel, LoadingPanel, backbtn;
	public Button On, Off;
	/// <summary>
	/// This is static, so it outlives scene loads. Other scenes read it in Awake to set
	/// AudioListener.pause.
	/// </summary>
	public static bool sound = true;
	private float timer;
	private bool adBool;
	private bool once, once1;
	private bool isProcessing;

	public float startX;
	public float startY;
	public int valueX;
	public int valueY;

	public GameObject wheel;

	// Use this for initialization
	void Start () {
		Time.timeScale = 1;

		once = true;
		once1 = true;
		adBool = true;

		// sound work
		if (AudioListener.pause == true) {
			// The button for the current state is disabled, so only the opposite choice can be
			// pressed.
			Off.interactable = false;
		} else if (AudioListener.pause == false) {
			On.interactable = false;
		}

		StartAppWrapper.init ();
		StartAppWrapper.loadAd ();
		StartAppWrapper.showSplash ();

		Admob.Instance ().initAdmob ("YOUR_BANNER_AD_UNIT_ID", "YOUR_INTERSTITIAL_AD_UNIT_ID");
		Admob.Instance ().loadInterstitial ();
	}

	void Awake()
	{
		if (sound == false) {
			AudioListener.pause = true;
		}
		else if (sound == true) {
			AudioListener.pause = false;
		}

		// For the first 5 seconds the loading panel and the top banner "main4" are shown. After
		// that they give way to the bottom banner "main1".
		timer = 5;
	}

	// Update is called once per frame
	void Update () {

		timer -= Time.deltaTime;

		if (timer > 0) {

			// once and once1 make each banner show only one time per scene load.
			// removeBanner("main4") is still called on every frame after the timer runs out.
			if (once == true) {
				Admob.Instance ().removeBanner ("main1");
				Admob.Instance ().showBannerRelative (AdSize.MediumRectangle, AdPosition.TOP_LEFT, 0, "main4");
				once = false;
			}

			// The static GameManager.adMobBool is cleared here after one interstitial is shown.
			if (GameManager.adMobBool == true && PlayerPrefs.GetInt ("ADSUNLOCK") != 1 && Admob.Instance ().isInterstitialReady()) {
				Admob.Instance ().showInterstitial ();
				GameManager.adMobBool = false;
			}
			LoadingPanel.SetActive (true);
		}

		if (timer <= 0) {
			if (once1 == true) {
				Admob.Instance ().showBannerRelative (AdSize.MediumRectangle, AdPosition.BOTTOM_LEFT, 0, "main1");
				once1 = false;
			}
			Admob.Instance ().removeBanner ("main4");

			LoadingPanel.SetActive (false);
		}
	}

	public void Setting()
	{
		Admob.Instance ().showBannerRelative (AdSize.MediumRectangle, AdPosition.TOP_RIGHT, 0, "settting");
		Admob.Instance ().removeBanner ("main1");
		Admob.Instance ().removeBanner ("main4");
		SettingPanel.SetActive (true);
	}

	public void play()
	{
		Admob.Instance ().removeBanner ("main1");
		Admob.Instance ().removeBanner ("main4");
		Application.LoadLevel ("BikeSelection");
	}

	public void back()
	{
		Admob.Instance ().removeBanner ("settting");
		SettingPanel.SetActive (false);
	}

	public void stopAnim()
	{
		wheel.GetComponent<Animation>().Stop("wheelAnimation");
	}

	public void startAnim()
	{
		wheel.GetComponent<Animation>().Play("wheelAnimation");
	}

	public void on()
	{
		sound = true;
		AudioListener.pause = false;
		On.interactable = false;
		Off.interactable = true;
	}

	public void off()
	{
		sound = false;
		AudioListener.pause = true;
		Off.interactable = false;
		On.interactable = true;
	}

	public void PrivacyPolicy()
	{
		Application.OpenURL ("https://policy.example/p/privacy-policy.html");
	}

	public void MoreGames()
	{
		Application.OpenURL ("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID");
	}

	public void RateUs()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=YOUR_APP_PACKAGE");
	}

	/*********************************** Share Screenshot *******************************/	
	public void shareScreenshot()
	{
		// isProcessing blocks a second capture while one is still running.
		if (!isProcessing)
		{
			StartCoroutine(captureScreenshot());
		}
	}

	public IEnumerator captureScreenshot()
	{
		isProcessing = true;

		// ReadPixels needs the frame to be fully rendered, which it is after WaitForEndOfFrame.
		yield return new WaitForEndOfFrame();

		// valueX and valueY are in ten-thousandths of the screen size, while startX and startY are
		// fractions. For example, a width of 1920 with valueX 5000 gives 960 px, and startX 0.25
		// starts the read at x 480.
		Texture2D screenTexture = new Texture2D(Screen.width * valueX / 10000, Screen.height * valueY / 10000, TextureFormat.RGB24, true);
		screenTexture.ReadPixels(new Rect(Screen.width * startX, Screen.height * startY, Screen.width * valueX/10000, Screen.height * valueY/10000), 0, 0);
		screenTexture.Apply();

		//Path of Image file
		WWW www = new WWW ("File://" + Application.persistentDataPath + "/Screenshot.png");
		Texture2D image = www.texture;

		byte[] dataToSave = screenTexture.EncodeToPNG();
		// textures hold native memory until destroyed
		Destroy(screenTexture);
		Destroy(image);
		string destination = Path.Combine(Application.persistentDataPath, System.DateTime.Now.ToString("image") + ".png");
		File.WriteAllBytes(destination, dataToSave);

		// Sharing goes through an Android ACTION_SEND intent and is skipped in the editor.
		if (!Application.isEditor)
		{
			//create object of AndroidJavaClass Of Intent class
			AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
			//create object of AndroidJavaObject and with new Intent for further work
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");

			//call setAction method of class AndroidJavaObject and with the help of AndroidJavaClass Object pass parameter
			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
			//Create Object of AndroidJavaClass and pass UnityPlayer class to get CurrentActivity for enable share mode
			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			//create object of AndroidjavaObject and with help of gtStatic function get CurrentActivity 
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
			//create object of AndroidJavaClass and pass FileProvider class, as Android 7 and later refuse file:// paths
			AndroidJavaClass uriClass = new AndroidJavaClass("androidx.core.content.FileProvider");
			//create AndroidJavaObject of uriObject, a content:// uri that the receiver may read
			AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("getUriForFile", currentActivity, Application.identifier + ".fileprovider", new AndroidJavaObject("java.io.File", destination));
			intentObject.Call<AndroidJavaObject>("addFlags", intentClass.GetStatic<int>("FLAG_GRANT_READ_URI_PERMISSION"));
			//Attach an uri with an intent for share the image on particular location
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);

			//put Text and subject 
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "Come, Compete with me and Beat my High Score \n" + "Cross The Bridge Bike Riding" + "\nhttps://play.google.com/store/apps/details?id=YOUR_APP_PACKAGE");
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "Can you do that?");


			//set type of share
			intentObject.Call<AndroidJavaObject>("setType", "image/png");

			//start activity of share panel
			currentActivity.Call("startActivity", intentObject); 
		}
		isProcessing = false;
	}
}
