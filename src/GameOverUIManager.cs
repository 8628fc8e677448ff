/*
 * Drives the game-over screen. When it wakes it shows an ad and stops and removes the match timer.
 * It then hides the score and the tap zones.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameOverUIManager : MonoBehaviour {

    public Text coinsWonText;

    public GameObject score;
    public GameObject rightClick;
    public GameObject leftClick;
    public CoinManager coinManager;

	public GameObject My_Ads;
	public TimerGameController timer;

	void Awake()
	{
		My_Ads.GetComponent<ShowAdOnStart> ().ShowAds ();
		timer.StopTime ();
		Destroy (timer.gameObject);
	}

    private void Update()
    {
    }

    void Start ()
    {
        score.SetActive(false);
        rightClick.SetActive(false);
        leftClick.SetActive(false);
    }

    /// <summary>
    /// Always displays 5 as the coins won. Granting the coins is left to CoinManager.AddCoins.
    /// </summary>
    public void SetCoinsWon()
    {
        int coins = 5;

        coinsWonText.text = coins.ToString();

        coinManager.AddCoins();
    }

    /// <summary>
    /// Both buttons play click sound 5 before loading the new scene.
    /// </summary>
    public void OnRematchCalled()
    {
        SoundManager.instance.PlaySound(5);
        SceneManager.LoadScene("SimpleGame");
    }

    public void OnHomeButtonCalled()
    {
        SoundManager.instance.PlaySound(5);
        SceneManager.LoadScene("MainMenu");
    }
}
