/*
 * Punch-scales the two selection buttons other than the one stored in the Selection preference,
 * and keeps repeating while the object is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RunAnimation : MonoBehaviour {

	public GameObject P1Btn;
	public GameObject P2Btn;
	public GameObject BallBtn;

	void OnEnable(){
		StartCoroutine (RunAnim ());
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator RunAnim(){
		yield return new WaitForSeconds (0.01f);
		// Selection 0 animates P2Btn and BallBtn, 1 animates P1Btn and BallBtn, and 2 animates
		// P1Btn and P2Btn. Any other value animates nothing.
		if (PlayerPrefs.GetInt ("Selection") == 0) {
			iTween.PunchScale (P2Btn.gameObject, new Vector3 (0.2f, 0.2f, 0.2f), 1.0f);
			iTween.PunchScale (BallBtn.gameObject, new Vector3 (0.2f, 0.2f, 0.2f), 1.0f);
		} else if (PlayerPrefs.GetInt ("Selection") == 1) {
			iTween.PunchScale (P1Btn.gameObject, new Vector3 (0.2f, 0.2f, 0.2f), 1.0f);
			iTween.PunchScale (BallBtn.gameObject, new Vector3 (0.2f, 0.2f, 0.2f), 1.0f);
		} else if (PlayerPrefs.GetInt ("Selection") == 2) {
			iTween.PunchScale (P1Btn.gameObject, new Vector3 (0.2f, 0.2f, 0.2f), 1.0f);
			iTween.PunchScale (P2Btn.gameObject, new Vector3 (0.2f, 0.2f, 0.2f), 1.0f);
		}
		yield return new WaitForSeconds (1.0f);
		StopCoroutine (RunAnim ());
		// Starting a fresh RunAnim makes the pass repeat once the one-second punch is over, after another 0.01-second wait.
		StartCoroutine (RunAnim ());
	}

}
