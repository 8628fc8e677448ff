/*
 * Routes main-menu buttons. Each one stores a game mode in PlayerPrefs, plays source 5 through
 * SoundManager, and hides this panel while showing the character or ball selection panel. Start
 * resets the mode to 0 and, one second later, enables the sound objects and starts source 4.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MenuManager : MonoBehaviour {

	public GameObject characterSelectionMocUp;
	public GameObject ballSelectionMocUp;
	public GameObject thisMocup;

	public GameObject [] mySounds;
	public GameObject My_Ads;
	public GameObject noAdsButton;

	void Start () {
		// The modes used here are 0 on entering the menu, 1 for single player and 2 for two
		// players.
		PlayerPrefs.SetInt("GamePlayMode",0);
		PlayerPrefs.Save();

		// GameStarted is persisted, so this branch runs only the first time the menu starts with
		// the saved data.
		if (PlayerPrefs.GetString ("GameStarted") != "true") {
			PlayerPrefs.SetString ("GameStarted", "true");
			StartCoroutine (ShowAdsAfterDelay ());
		}

		StartCoroutine (ActiveAllSounds());
	}

	// Update is called once per frame
	void Update () {
	}

  public void StartSinglePlayerGame(){
		Debug.LogError ("calllllllllllllllllllllllllllll");
		PlayerPrefs.SetInt("GamePlayMode",1);
		PlayerPrefs.Save();
		SoundManager.instance.PlaySound (5);
		// Only the single-player path requests an interstitial, before moving to character
		// selection.
		My_Ads.GetComponent<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
		OnCharacterSelect ();
	}

	public void StartTwoPlayerGame(){
		PlayerPrefs.SetInt("GamePlayMode",2);
		PlayerPrefs.Save();
		SoundManager.instance.PlaySound (5);
		OnCharacterSelect ();
	}

	public void OnAchievementsButtonPressed(){
		AchievementPopUp.instance.EnableStoreManager (this.gameObject);
		SoundManager.instance.PlaySound (5);
	}

	public void OnCharacterSelect (){
		characterSelectionMocUp.SetActive (true);
		SoundManager.instance.PlaySound (5);
		thisMocup.SetActive (false);
	}

	public void OnBallSelect (){
		ballSelectionMocUp.SetActive (true);
		SoundManager.instance.PlaySound (5);
		thisMocup.SetActive (false);
	}

	public void QuitGame(){
		SoundManager.instance.PlaySound (5);
		Application.Quit ();
	}

	IEnumerator ActiveAllSounds(){
		yield return new WaitForSeconds (1);
		// Assumes mySounds holds at least 16 entries. Every source is then stopped before source 4
		// starts.
		for (int i = 0; i < 16; i++) {
			mySounds [i].SetActive (true);
		}

		SoundManager.instance.StopAllSounds ();
		SoundManager.instance.PlaySound (4);
	}

	public	void DeActivateAllSounds(){
	for (int i = 0; i < 16; i++) {
	mySounds [i].SetActive (false);
	}
	}

	IEnumerator ShowAdsAfterDelay(){
		yield return new WaitForSeconds (1);
		My_Ads.GetComponent<ShowAdOnStart> ().ShowAds ();
	}
}
