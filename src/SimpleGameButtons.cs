/*
 * Sets up the game screen from the saved GamePlayMode and sends the player back to MainMenu with a
 * sound and an interstitial ad.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class SimpleGameButtons : MonoBehaviour
{
    public GameObject leftPlayButton;
    public GameObject My_Ads;

    void Start ()
    {
        int gamePlayMode = PlayerPrefs.GetInt("GamePlayMode", 0);
        if(gamePlayMode == 1)
        {
            leftPlayButton.SetActive(false);
        }
        else if(gamePlayMode == 2)
        {
            leftPlayButton.SetActive(true);
        }
        else
        {
            // Any other value, including the default 0 when no mode is saved, returns to the menu.
            SceneManager.LoadScene("MainMenu");
        }
	}

    public void OnBackButtonClick()
    {
        SoundManager.instance.PlaySound(5);
        My_Ads.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
        SceneManager.LoadScene("MainMenu");
    }
}
