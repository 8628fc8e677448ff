/*
 * Drives the character-selection screen. It keeps a current index into characterPieces, scales
 * that piece up and the rest down, glides the main camera to it, and shows the arrow, select,
 * selected, unlock and get-free buttons to match. The saved choice and each character's ownership
 * live in PlayerPrefs, keyed by characterType, so Player1 and Player2 each reload their own saved
 * index. Every change of index is followed by SetCamera and SetButtonStates, which both read
 * currentSelection.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuCharacterManager : MonoBehaviour {

	public static MenuCharacterManager Instance;

	public GameObject mainMenu;

	public GameObject thisMenu;

	public string characterType;

	[Space (10)]
	public GameObject rightButton;
	public GameObject leftButton;
	public GameObject selectedButton;
	public GameObject selectButton;
	public GameObject unlockButton;
	public GameObject getThisFreeButton;

	public Text dollarText;
	public Text coinText;

	[Space (10)]
	public List<CharacterPiece> characterPieces;

	 private int savedSelection;
	 private int currentSelection;
	// Use this for initialization

	void Awake(){
		Instance = this;
	}

	/// <summary>
	/// Unity also calls Start once after the first enable, so ResetPositions runs twice then. Each
	/// later reopening of the menu relies on this call to reload the saved index.
	/// </summary>
	void OnEnable(){
		Debug.Log (" On Enable Called");
		Start ();
	}
	void Start () {
		ResetPositions ();
	}


	void Update(){
		// The string flag is polled every frame and reset to false first, so each purchase signal
		// refreshes the buttons only once.
		if (PlayerPrefs.GetString ("isPurchased") == "true") {
			PlayerPrefs.SetString ("isPurchased", "false");
			SetButtonStates ();
		}
	}

	void ResetPositions(){
		// The default of 0 selects the first character when nothing has been saved for this
		// characterType.
		savedSelection = PlayerPrefs.GetInt (characterType,0);
		currentSelection = savedSelection;
		PlayerPrefs.Save ();

		for (int i=0;i < characterPieces.Count;i++){
			if (currentSelection == i) {
				characterPieces[i].SetActiveScale ();
			} else {
				characterPieces [i].SetInActiveScale ();
			}
		}
		StopCoroutine ("SetCamera");
		StartCoroutine ("SetCamera");
		SetButtonStates ();
	}

	public void SetButtonStates(){
		Debug.Log ("Current Character " + currentSelection);
		Debug.Log ("Saved Character " + savedSelection);
		if (currentSelection <= 0) {
			leftButton.SetActive (false);
		} else {
			leftButton.SetActive (true);
		}

		if (currentSelection >= (characterPieces.Count - 1)) {
			rightButton.SetActive (false);
		} else {
			rightButton.SetActive (true);
		}
		getThisFreeButton.SetActive (false);
		// Index 0 counts as owned without reading any ownership key, so it only ever shows select
		// or selected.
		if (currentSelection == 0) {
			
			if (currentSelection == savedSelection) {
				selectButton.SetActive (false);
				selectedButton.SetActive (true);
				unlockButton.SetActive (false);
			} else {
				selectButton.SetActive (true);
				selectedButton.SetActive (false);
				unlockButton.SetActive (false);
			}
			return;
		}

		// The ownership key is characterType followed by the index. For example, Player1 at index
		// 3 reads "Player13", and 0 means locked.
		int status = PlayerPrefs.GetInt (characterType + currentSelection.ToString (), 0);
		PlayerPrefs.Save ();
		if (status == 0) {
			selectButton.SetActive (false);
			selectedButton.SetActive (false);

			if (characterType == "Player1" || characterType == "Player2") {
				// For either player type, index 2 offers the get-free button instead of the coin
				// unlock.
				if (currentSelection == 2) {
					getThisFreeButton.SetActive (true);
					unlockButton.SetActive (false);
				} else {
					getThisFreeButton.SetActive (false);
					unlockButton.SetActive (true);
				}
			} else {
				getThisFreeButton.SetActive (false);
				unlockButton.SetActive (true);
			}
			

			// Prices are written only while the character is locked.
			dollarText.text = characterPieces [currentSelection].priceInDollars.ToString (); 
			coinText.text = characterPieces [currentSelection].priceInCoins.ToString (); 
		} else {
			Debug.Log (currentSelection + ", " + savedSelection);
			if (currentSelection == savedSelection) {
				selectButton.SetActive (false);
				selectedButton.SetActive (true);
				unlockButton.SetActive (false);
			} else {
				selectButton.SetActive (true);
				selectedButton.SetActive (false);
				unlockButton.SetActive (false);
			}
		}
	}


	public void NextCharacter(){
		SoundManager.instance.PlaySound (5);
		SetFlipStateOfCharacter (true);
		// The guard keeps the index at most Count-1. With 5 pieces, index 3 moves to 4, and index
		// 4 stays put.
		if (currentSelection <= characterPieces.Count-2) {
			characterPieces [currentSelection].TransformToInactiveScale ();
			currentSelection += 1;
			characterPieces [currentSelection].TransformToActiveScale ();
		}
		// Stopping by name cancels a glide still in progress, so two coroutines never move the
		// camera at once.
		StopCoroutine ("SetCamera");
		StartCoroutine ("SetCamera");
		SetButtonStates ();
	}

	public void PrevCharacter(){
		SoundManager.instance.PlaySound (5);
		SetFlipStateOfCharacter (false);
		if (currentSelection > 0) {
			characterPieces [currentSelection].TransformToInactiveScale ();
			currentSelection -= 1;
			characterPieces [currentSelection].TransformToActiveScale ();
		}
		StopCoroutine ("SetCamera");
		StartCoroutine ("SetCamera");
		SetButtonStates ();
	}

	void SetFlipStateOfCharacter(bool isForward) {
		for (int i = 0; i < characterPieces.Count; i++) {
			characterPieces [i].gameObject.GetComponent<SpriteRenderer> ().flipX = isForward;
		}
	}

	IEnumerator SetCamera(){
		// The glide starts from wherever the camera is now, so a restarted glide carries on from
		// mid-move. Only x changes, and progress reaches 1 after about half a second.
		Vector3 cameraStartPos = Camera.main.gameObject.transform.position;
		Vector3 cameraEndPos = cameraStartPos;
		cameraEndPos.x = characterPieces [currentSelection].gameObject.transform.position.x;

		float progress = 0;

		while (progress < 1) {
			yield return null;

			progress += Time.deltaTime * 2;
			Camera.main.gameObject.transform.position = Vector3.Lerp (cameraStartPos, cameraEndPos, progress);
		}

		Camera.main.gameObject.transform.position = cameraEndPos;
	}

	public void OnSelectedCalled(){
		OnSelectCalled();
	}

	public void OnSelectCalled(){
		SoundManager.instance.PlaySound (5);
		// The current index is stored as this characterType's choice only here.
		PlayerPrefs.SetInt (characterType,currentSelection);
		PlayerPrefs.Save ();
		mainMenu.SetActive (true);
		thisMenu.SetActive (false);
	}

	public void OnPurchaseByCoinsCalled(){
		SoundManager.instance.PlaySound (5);
		if ( CoinManager.instance.TryMakePurchase(Mathf.RoundToInt(characterPieces [currentSelection].priceInCoins))){
			// A character bought for one player side is marked owned for both sides.
			if (characterType == "Player1" || characterType == "Player2") {
				PlayerPrefs.SetInt ("Player1" + currentSelection.ToString (), 1);
				PlayerPrefs.SetInt ("Player2" + currentSelection.ToString (), 1); 
			} else {
				PlayerPrefs.SetInt (characterType + currentSelection.ToString (), 1);
			}
			PlayerPrefs.Save ();
			SetButtonStates ();
		}
	}


	public void OnPlayer1ButtonPressed(){
		SoundManager.instance.PlaySound (5);
		// Start re-reads the saved index for the new player type and rebuilds the scales, camera
		// and buttons.
		characterType= "Player1";
		Start ();
	}

	public void OnPlayer2ButtonPressed(){
		SoundManager.instance.PlaySound (5);
		characterType= "Player2";
		Start ();
	}

	public void OnGetThisFreeButtonPressed(){
		SoundManager.instance.PlaySound (5);
		PlayerPrefs.SetInt ("Player1" + currentSelection.ToString (), 1);
		PlayerPrefs.SetInt ("Player2" + currentSelection.ToString (), 1);
		PlayerPrefs.Save ();
		SetButtonStates ();
	}

}
