/*
 * Fills and shows the achievements panel from PlayerPrefs, with two earned marks and two lifetime
 * counts against the AI, and hides whatever menu object it is given; closing it plays sound 5 and
 * shows that menu again. The last instance to Awake is the one reachable through the static field.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievementPopUp : MonoBehaviour {

    public static AchievementPopUp instance;

    public GameObject achievements;
    public GameObject goodSportMark;
    public GameObject onFireMark;
    public Text goalsAgainstAIText;
    public Text matchesWonAgainstAIText;
    private GameObject mainMenu;

    void Awake()
    {
        instance = this;
    }

	public void EnableStoreManager (GameObject objectToDisable) {
        mainMenu = objectToDisable;
        // Only a stored 1 counts as earned; a missing key reads as 0.
        goodSportMark.SetActive(PlayerPrefs.GetInt("Achievement_GoodSport", 0) == 1);
        onFireMark.SetActive(PlayerPrefs.GetInt("Achievement_OnFire", 0) == 1);
        goalsAgainstAIText.text = PlayerPrefs.GetInt("lifeGoalsAgainstAI", 0).ToString();
        matchesWonAgainstAIText.text = PlayerPrefs.GetInt("lifeMatchesWonAgainstAI", 0).ToString();
		achievements.SetActive(true);
        if(mainMenu)
            mainMenu.SetActive(false);
	}

    public void DisableStoreManager()
	{
        SoundManager.instance.PlaySound(5);

        if (mainMenu)
            mainMenu.SetActive(true);
        achievements.SetActive (false);
	}
}
