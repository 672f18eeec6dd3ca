/*
 * Runs the level-select screen. Each frame it shows or hides a lock overlay for levels 2 to 10
 * from saved flags. Choosing a level may show one interstitial ad, swaps the bottom banner for a
 * medium rectangle, shows the loading panel and loads that scene after five seconds.
 */
using UnityEngine;
using System.Collections;

using admob;

public class LevelSelection : MonoBehaviour {


	/// <summary>
	/// A level counts as unlocked only when its "lvlN" PlayerPrefs key equals 1. A missing key
	/// reads as 0, so that level stays locked.
	/// </summary>
	public GameObject lock2, lock3, lock4, lock5, lock6, lock7, lock8, lock9, lock10;
	public GameObject loadingPanel;

	/// <summary>
	/// Allows at most one interstitial per visit to this screen; Start sets it back to true.
	/// </summary>
	private bool adBool;

	void Start () {

		// WaitForSeconds in Load uses scaled time, so a timeScale left at 0 would stall the scene
		// load.
		Time.timeScale = 1;

		adBool = true;

		Admob.Instance ().initAdmob ("YOUR_BANNER_AD_UNIT_ID", "YOUR_INTERSTITIAL_AD_UNIT_ID");
		Admob.Instance ().showBannerRelative (AdSize.IABBanner, AdPosition.BOTTOM_CENTER, 0, "lvlselect");
		Admob.Instance ().loadInterstitial ();
	}

	void Awake()
	{
		if (MianMenu.sound == false) {
			AudioListener.pause = true;
		}
		else if (MianMenu.sound == true) {
			AudioListener.pause = false;
		}
	}

	void Update () 
	{
		if(PlayerPrefs.GetInt("lvl2")==1)
			lock2.SetActive (false);
		else
			lock2.SetActive (true);
		
		if(PlayerPrefs.GetInt("lvl3")==1)
			lock3.SetActive (false);
		else
			lock3.SetActive (true);
		
		if(PlayerPrefs.GetInt("lvl4")==1)
			lock4.SetActive (false);
		else
			lock4.SetActive (true);
		
		if(PlayerPrefs.GetInt("lvl5")==1)
			lock5.SetActive (false);
		else
			lock5.SetActive (true);
		
		if(PlayerPrefs.GetInt("lvl6")==1)
			lock6.SetActive (false);
		else
			lock6.SetActive (true);
		
		if(PlayerPrefs.GetInt("lvl7")==1)
			lock7.SetActive (false);
		else
			lock7.SetActive (true);
		
		if(PlayerPrefs.GetInt("lvl8")==1)
			lock8.SetActive (false);
		else
			lock8.SetActive (true);
		
		if(PlayerPrefs.GetInt("lvl9")==1)
			lock9.SetActive (false);
		else
			lock9.SetActive (true);
		
		if(PlayerPrefs.GetInt("lvl10")==1)
			lock10.SetActive (false);
		else
			lock10.SetActive (true);
	}

	public void Levels(string name)
	{
		// No interstitial is shown when ADSUNLOCK is 1 or none has loaded yet.
		if (adBool == true && PlayerPrefs.GetInt("ADSUNLOCK") != 1 && Admob.Instance ().isInterstitialReady ()) {
			Admob.Instance ().showInterstitial ();
			adBool = false;
		}
		loadingPanel.SetActive (true);
		Admob.Instance ().showBannerRelative (AdSize.MediumRectangle, AdPosition.TOP_LEFT, 0, "lvlselect3");
		Admob.Instance ().removeBanner ("lvlselect");

		StartCoroutine (Load (name));
	}


	IEnumerator Load(string nam)
	{
		yield return new WaitForSeconds (5);		
		Admob.Instance ().removeBanner ("lvlselect");
		Admob.Instance ().removeBanner ("lvlselect3");
		Application.LoadLevel (nam);
		yield return null;
	}

	public void Back()
	{
		Admob.Instance ().removeBanner ("lvlselect");
		Application.LoadLevel ("BikeSelection");	
	}
	}
