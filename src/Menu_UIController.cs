/*
 * Runs a main menu scene. Start opens either the main menu or level selection, logs the screen
 * with the ad SDK and loads another scene in the background without switching to it. Button
 * handlers swap which of the menu, level, shop and loading panels is active. Update refreshes the
 * coin label and reapplies level locks every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Menu_UIController : MonoBehaviour {


	public GameObject LevelPanel, MenuPanel, Loading, ShopPanel;
	public Text Coins;
	private AsyncOperation async;
	public GameObject[] Locks;
	int lock_no;
	// Use this for initialization
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Time.timeScale = 1f;
		print ("Which Scene "  + PlayerPrefs.GetInt ("Menu"));
		// A stored "Menu" of 1 opens level selection directly; it is reset to 0 so only the next
		// menu start skips the main menu.
		if (PlayerPrefs.GetInt ("Menu", 0) == 1) {
			MenuPanel.SetActive (false);	
			LevelPanel.SetActive (true);
			PlayerPrefs.SetInt ("Menu", 0);
			ConsoliAds.Instance.LogScreen ("LevelSelection");
		} else {
			print ("In else");
			ConsoliAds.Instance.ShowInterstitial (0);
			ConsoliAds.Instance.LogScreen ("MainMenu");
			MenuPanel.SetActive (true);
			LevelPanel.SetActive (false);	
		}
		StartCoroutine (load ());
	}
	
	// Update is called once per frame
	void Update () {
		Coins.text = "" + PlayerPrefs.GetInt ("Coins");
		Lock ();
	}

	public void StartGame(){
		LevelPanel.SetActive (true);
		Loading.SetActive (true);
		ConsoliAds.Instance.ShowInterstitial (1);
		ConsoliAds.Instance.LogScreen ("LevelSelection");
		// The loading overlay stays up for three seconds, then Wait hides it.
		StartCoroutine (Wait ());
    }


	public void More(){
		Application.OpenURL ("https://play.google.com/store/apps/dev?id=0000000000000000000");
	}

	public void RateUs(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.menuapp");
	}

	public void Shop(){
		ShopPanel.SetActive (true);
		MenuPanel.SetActive (false);
	}

	public void BackMenu(){
		ConsoliAds.Instance.ShowInterstitial (0);	
		ConsoliAds.Instance.LogScreen ("MainMenu");
	
		ShopPanel.SetActive (false);
		LevelPanel.SetActive (false);
		MenuPanel.SetActive (true);
	}

	public void Done(){
		ShopPanel.SetActive (false);
		LevelPanel.SetActive (true);
		MenuPanel.SetActive (false);
	}
	IEnumerator Wait(){
		yield return new WaitForSeconds (3f);
		Loading.SetActive (false);
	}

	void callChartAds()
	{
		if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
		{
			ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
			// Once an interstitial shows, any repeating Invoke of this method stops; otherwise one
			// is cached for a later call.
			CancelInvoke ("callChartAds");
		}
		else
		{
			ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
		}
	}
	 
	private IEnumerator load() {
		print ("In Starter");
		Debug.LogWarning("ASYNC LOAD STARTED - DO NOT EXIT PLAY MODE UNTIL SCENE LOADS... UNITY WILL CRASH");
		async = Application.LoadLevelAsync("Cartoon City2");
		// The scene loads but does not switch until ActivateScene sets this back to true.
		async.allowSceneActivation=false;
		yield return async;

	}

	public void ActivateScene(){
		
		async.allowSceneActivation = true;
	}


	public void LevelSelected(int level){
		// Level 1 is always playable; level n checks Locks[n-1], and a hidden lock means unlocked.
		// The log and ad below run even for a locked level.
		if (level ==1 || Locks[level-1].activeSelf == false) {
			PlayerPrefs.SetInt ("LevelSelect", level);
			Application.LoadLevel(level);
			Loading.SetActive (true);
		}
		ConsoliAds.Instance.LogScreen ("Level" + level);
		ConsoliAds.Instance.ShowInterstitial (2);

	}

	public void Lock(){
		print ("LevelsUnlocked = " + PlayerPrefs.GetInt("LevelsUnlocked"));
		lock_no =PlayerPrefs.GetInt("LevelsUnlocked");
		for (int i = 0; i < Locks.Length; i++) {
			// With LevelsUnlocked at 2, locks 0 to 2 hide, so levels 1 to 3 open.
			if (i <= lock_no ) {
				Locks [i].SetActive (false);
			} else {
				Locks [i].SetActive (true);
			}
		}
	}
}
