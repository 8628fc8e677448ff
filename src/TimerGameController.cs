/*
 * Runs the match clock as a per-frame countdown coroutine that updates three Text fields and, at
 * zero, pauses the game and shows a time-over popup whose buttons either end the game or buy more
 * time with coins or an ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TimerGameController : MonoBehaviour
{
    public LocalGameManager gameManager;
    public GameObject timeOverPopUp;
    public float totalTime;
    public Text hourText;
    public Text minTensText;
    public Text minUnitsText;
    public GameObject My_Ads;



    IEnumerator EverySecond()
    {
        FormatTime();
        while (totalTime > 0)
        {
            yield return null;
            totalTime -= Time.deltaTime;
            FormatTime();
        }

        // Clamps overshoot so the display shows zero and added time starts from an empty clock.
        totalTime = 0;
        FormatTime();
        OnTimeOver();
    }

    void OnTimeOver()
    {
        // Time.timeScale 0 also makes Time.deltaTime zero, so the game stays frozen until
        // GotNewTime or the close button sets it back to 1.
        Time.timeScale = 0;
        timeOverPopUp.SetActive(true);
    }

    void FormatTime()
    {
        int minutes = Mathf.FloorToInt(totalTime/60);
        // For example, 125.7 seconds gives minutes 2 and seconds 5, shown as 2, 0 and 5.
        int seconds = Mathf.FloorToInt(totalTime - minutes * 60);
        
        hourText.text = minutes.ToString();
        minTensText.text = (seconds / 10).ToString();
        minUnitsText.text = ((seconds - (seconds / 10 * 10))).ToString();
    }



    public void OnCloseTimeOverPopUp()
    {
        Time.timeScale = 1;
		My_Ads.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
        timeOverPopUp.SetActive(false);
        gameManager.LoseGame();
    }

    public void OnTryPurchaseTimeFromCoins()
    {
        if(CoinManager.instance.TryMakePurchase(5))
        {
            GotNewTime(50);
        }
    }
    
    public void GotNewTime(float seconds)
    {
        Time.timeScale = 1;
        LocalGameManager.instance.StartNewGame();
        timeOverPopUp.SetActive(false);
        totalTime += seconds;
        StartTime();
    }

    public void AdPlaySuccessful()
    {
        GotNewTime(15);
    }

    public void AdPlayUnSuccessful()
    {
        OnCloseTimeOverPopUp();
    }







	void Start ()
    {
        StartTime();
	}
    
    public void StartTime()
    {
        FormatTime();
        // Started by name so that StopTime can stop it with the string overload.
        StartCoroutine("EverySecond");
    }

    public void StopTime()
    {
        StopCoroutine("EverySecond");
    }
	
	
	public void Show_Ads()
	{
			My_Ads.GetComponent<ShowAdOnStart>().ShowAds();
			GotNewTime(15);
	}
}
