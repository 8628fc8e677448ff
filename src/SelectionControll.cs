/*
 * Switches the customization screen between the player outfit picker and the ball picker based on
 * the "Selection" preference. The buttons write that preference along with "SelectionName" and
 * "Changed" = "true".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SelectionControll : MonoBehaviour {
	
	public GameObject SelectPlayer;
	public GameObject SelectBall;

	public GameObject canvasPlayer;
	public GameObject canvasBall;

	public GameObject DotsPlayer;
	public GameObject DotsBall;
	public GameObject P2Btn1;
	public GameObject P2Btn2;

	public GameObject My_Ads;

	/// <summary>
	/// Each time the screen opens it selects Player1 by running the same path as its button,
	/// including the interstitial ad and the click sound.
	/// </summary>
	void OnEnable()
	{
		OnPlayer1ButtonPressed ();
		// Against the computer (mode 1) there is no second human, so both Player 2 buttons are
		// hidden.
		if (PlayerPrefs.GetInt ("GamePlayMode") == 1) {
			P2Btn1.SetActive (false);
			P2Btn2.SetActive (false);
		} else {
			P2Btn1.SetActive (true);
			P2Btn2.SetActive (true);
		}
		}
	void Start()
	{
		SelectPlayer.SetActive (true);
		canvasPlayer.SetActive (true);
		DotsPlayer.SetActive (true);
		SelectBall.SetActive (false);
		canvasBall.SetActive (false);
		DotsBall.SetActive (false);
	}
	void Update()
	{
		// The preference is read every frame, so the panels follow any write to it. Values 0 and 1
		// show the player picker, and any other value shows the ball picker.
		if (PlayerPrefs.GetInt ("Selection") == 0 || PlayerPrefs.GetInt("Selection") == 1) {
			SelectPlayer.SetActive (true);
			canvasPlayer.SetActive (true);
			DotsPlayer.SetActive (true);
			SelectBall.SetActive (false);
			canvasBall.SetActive (false);
			DotsBall.SetActive (false);
		} else {
			SelectPlayer.SetActive (false);
			canvasPlayer.SetActive (false);
			DotsPlayer.SetActive (false);
			SelectBall.SetActive (true);
			canvasBall.SetActive (true);
			DotsBall.SetActive (true);
		}
	}
	
	public void OnPlayer1ButtonPressed()
	{
		My_Ads.GetComponent<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
		SoundManager.instance.PlaySound (5);
		PlayerPrefs.SetString ("SelectionName","Player1");
		// Sets Selection to 0 so that Update shows the player picker on the next frame.
		PlayerPrefs.SetInt ("Selection",0);
		PlayerPrefs.SetString ("Changed", "true");
	}

	public void OnPlayer2ButtonPressed()
	{
		My_Ads.GetComponent<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
		SoundManager.instance.PlaySound (5);

		PlayerPrefs.SetString ("SelectionName","Player2");
		PlayerPrefs.SetInt ("Selection",1);
		PlayerPrefs.SetString ("Changed", "true");
	}

	public void OnBallSelectPressed()
	{
		SoundManager.instance.PlaySound (5);

		PlayerPrefs.SetString ("SelectionName","Ball");
		// Sets Selection to 2 so that Update swaps to the ball picker on the next frame.
		PlayerPrefs.SetInt ("Selection",2);
		PlayerPrefs.SetString ("Changed", "true");
	}

	public void OnPlayButtonPressed()
	{
		SoundManager.instance.PlaySound (5);
		SceneManager.LoadScene ("SimpleGame");
	}
}
