/*
 * Puts outfit sprites on all four players. The right team uses the saved Player1 index and the
 * left team uses the Player2 index.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClothingManager : MonoBehaviour {
	
	public List<Sprite> heads;
	public List<Sprite> bodies;
	public List<Sprite> arms;
	public List<Sprite> legs;

	public void AssignClothes()
	{
		int i1 = PlayerPrefs.GetInt ("Player1", 0);
		int i2 = PlayerPrefs.GetInt ("Player2", 0);
		LocalGameManager.instance.rightDefender.GetComponent<RightPlayer> ().AssignImages (heads [i1], bodies [i1], arms [i1], legs [i1]);
		LocalGameManager.instance.rightForward.GetComponent<RightPlayer> ().AssignImages (heads [i1], bodies [i1], arms [i1], legs [i1]);
		// When playing against the computer, the left team ignores the saved choice and gets a
		// random outfit that differs from player one's.
		if (InputManager.instance.isCompAIEnabled) {
			i2 = AssignPlayer2RandomIndex (i1);
		}
		LocalGameManager.instance.leftDefender.GetComponent<LeftPlayer> ().AssignImages (heads [i2], bodies [i2], arms [i2], legs [i2]);
		LocalGameManager.instance.leftForward.GetComponent<LeftPlayer> ().AssignImages (heads [i2], bodies [i2], arms [i2], legs [i2]);
	}

	/// <summary>
	/// Floors a random float between 0 and 10 and redraws until the result differs from otherThan.
	/// </summary>
	int AssignPlayer2RandomIndex(int otherThan)
	{
		int i = Mathf.FloorToInt (Random.Range (0.0f, 10.0f));
		while (i == otherThan) {
			i = Mathf.FloorToInt (Random.Range (0.0f, 10.0f));
		}
		return i;
	}
}
