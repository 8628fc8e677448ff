/*
 * Keeps the player's coins in PlayerPrefs under "Coins", so that they last from scene to scene and
 * from run to run. Each scene holds one CoinManager, which becomes the instance on Awake.
 */
using UnityEngine;

public class CoinManager : MonoBehaviour {

	public static CoinManager instance;

	void Awake () {
		instance = this;
	}

	public void AddCoinsNow(int coins){
		PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins", 0) + coins);
		PlayerPrefs.Save ();
	}

	// The 5 coins that the game-over screen shows as won.
	public void AddCoins(){
		AddCoinsNow (5);
	}

	public bool TryMakePurchase(int price){
		int coins = PlayerPrefs.GetInt ("Coins", 0);
		if (coins < price) {
			return false;
		}
		PlayerPrefs.SetInt ("Coins", coins - price);
		PlayerPrefs.Save ();
		return true;
	}

}
