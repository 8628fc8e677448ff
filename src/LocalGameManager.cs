/*
 * Runs a local match. It spawns and places players and the ball, detects goals from the ball's
 * position, and keeps both scores. It restarts rounds after each goal until one side reaches 5,
 * then shows the game-over menu. It is a singleton that InputManager and ClothingManager read for
 * player and ball references. Rounds only run while game is true. A first click after loading
 * starts play, and each goal triggers a slowed, zoomed pause before new players spawn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LocalGameManager : MonoBehaviour {

	/// <summary>
	/// The first instance claims the singleton. A duplicate logs an error but still replaces its
	/// own ball.
	/// </summary>
	public static LocalGameManager instance;
	public GameOverUIManager gameOverMenu;
	public GameObject[] mySounds;

	public Text redScore;
	public Text blueScore;
	public GameObject redWins;
	public GameObject blueWins;
	public GameObject youWin;
	public GameObject youLose;
	public GameObject footBall;
	public GameObject leftForward;
	public GameObject leftDefender;
	public GameObject rightForward;
	public GameObject rightDefender;
	public Animator introduction;
	public GameObject redPointer;

	public float forwardPushForce = 15f;
	public float defenderPushForce = 25f;

	[Tooltip("Value between 0 and groundLimit.")]
	public float forwardX = 5f;
	[Tooltip("Value between 0 and groundLimit.")]
	public float defenderX = 13f;
	/// <summary>
	/// Beyond ±groundLimit on x the ball counts as out at that end. Below poalHeight on y it counts
	/// as a goal.
	/// </summary>
	public float groundLimit = 16.0f;
	public float poalHeight = 7.0f;
	[HideInInspector]
	public bool game = true;
	/// <summary>
	/// Sets the kickoff side for the next round. True places the ball at +forwardX/2 and false at
	/// −forwardX/2.
	/// </summary>
	bool winner = true;

    int leftPlayerScore;
    int rightPlayerScore;

    /// <summary>
    /// Holds play until the first click after the scene loads.
    /// </summary>
    bool startingNewTournament = true;

    Vector3 ballPosition;

	void Awake()
	{
		if(instance == null)
		{
			Debug.Log ("Assigning Instance");
			instance = this;
		}
		else
		{
			Debug.LogError("LocalGameManager instance already exists in the scene");
		}
       // Replaces the scene's ball with the saved choice in Awake, before InputManager.Start
       // caches the ball's transform.
       footBall = gameObject.GetComponent<BallManager>().CreateNewBall(footBall);
	}
	
	// Use this for initialization
	void Start () {
        SoundManager.instance.StopAllSounds();

		startingNewTournament = true;

		// Players are placed for the intro, but game stays false until the first click starts a
		// fresh round.
		LoadNewPlayers ();
		AssignValues ();
        game = false;

		StartCoroutine (ActiveAllSounds ());

		if (InputManager.instance.isCompAIEnabled) {
			redPointer.SetActive (true);
		} else {
			redPointer.SetActive (false);
		}
	}

    // Update is called once per frame
    void Update()
    {
        if(game == true)
            CheckIfGameOver();
        else if(startingNewTournament == true)
        {
            // The first click removes the pointer shown in computer mode and starts the first
            // round.
            if(Input.GetMouseButtonDown(0))
            {
                SoundManager.instance.PlaySound(6);
                startingNewTournament = false;
                if (redPointer)
                    Destroy(redPointer);
                StartNewGame();
            }
        }
	}

    private void CheckIfGameOver()
    {
        // For example, with groundLimit 16 and poalHeight 7, a ball at (16.5, 3) is a red goal. A
        // ball at (16.5, 8) went over the bar and only ends the round.
        ballPosition = footBall.transform.position;
        // Checks if the ball went inside right goal post
        if (ballPosition.x > groundLimit)
        {
            // Checks if the ball is under the goal posts
            if (ballPosition.y < poalHeight)
            {
                SoundManager.instance.PlaySound(3);
                winner = true;
                // Slows time to a fifth so the goal plays out slowly. StartGame restores normal
                // speed.
                Time.timeScale = 0.2f;
                leftPlayerScore++;
                redScore.text = leftPlayerScore.ToString();
            }
            else
            {
                winner = false;
            }

            game = false;

            // The match is first to 5. Until then the round restarts after a delay, keeping the
            // winner value set above.
            if (leftPlayerScore < 5)
            {
                StartCoroutine(StartGameDelayed());
            }
            else
            {
                gameOverMenu.gameObject.SetActive(true);
                // Against the computer, red is controlled by the computer, so red reaching five
                // means the human lost.
                if (InputManager.instance.isCompAIEnabled)
                {
                    redWins.SetActive(false);
                    blueWins.SetActive(false);
                    youLose.SetActive(true);
                    youWin.SetActive(false);
                    SoundManager.instance.PlaySound(7);
                    SoundManager.instance.PlaySound(1);
                }
                else
                {
                    gameOverMenu.SetCoinsWon();
                    redWins.SetActive(true);
                    blueWins.SetActive(false);
                    youLose.SetActive(false);
                    youWin.SetActive(false);
                    SoundManager.instance.PlaySound(2);
					if (PlayerPrefs.GetInt("Achievement_GoodSport",0)==0)
					{
						PlayerPrefs.SetInt("Achievement_GoodSport",1);
						PlayerPrefs.Save();
					}
                }
            }
        }
        // Checks if the ball went inside left goal post
        else if (ballPosition.x < -groundLimit)
        {
            // Checks if the ball is under the goal posts
            if (ballPosition.y < poalHeight)
            {
                SoundManager.instance.PlaySound(3);
                winner = false;
                Time.timeScale = 0.2f;
                rightPlayerScore++;
                blueScore.text = rightPlayerScore.ToString();
				// Keeps a lifetime count of goals the human has scored against the computer.
				if (InputManager.instance.isCompAIEnabled)
				{
					PlayerPrefs.SetInt("lifeGoalsAgainstAI",PlayerPrefs.GetInt("lifeGoalsAgainstAI",0)+1);
					PlayerPrefs.Save();
				}
            }
            else
            {
                winner = true;
            }

            game = false;

            if (rightPlayerScore < 5)
            {
                StartCoroutine(StartGameDelayed());
            }
            else
            {
                gameOverMenu.gameObject.SetActive(true);
                // Blue reaching five against the computer is a human win. It grants coins, counts
                // the win and unlocks the OnFire achievement.
                if (InputManager.instance.isCompAIEnabled)
                {
                    gameOverMenu.SetCoinsWon ();
                    redWins.SetActive(false);
                    blueWins.SetActive(false);
                    youLose.SetActive(false);
                    youWin.SetActive(true);
                    SoundManager.instance.PlaySound(8);
                    SoundManager.instance.PlaySound(2);
					PlayerPrefs.SetInt("lifeMatchesWonAgainstAI",PlayerPrefs.GetInt("lifeMatchesWonAgainstAI",0)+1);
					if (PlayerPrefs.GetInt("Achievement_OnFire",0)==0)
						PlayerPrefs.SetInt("Achievement_OnFire",1);

					PlayerPrefs.Save();
                }
                else
                {
                    gameOverMenu.SetCoinsWon();
                    redWins.SetActive(false);
                    blueWins.SetActive(true);
                    youLose.SetActive(false);
                    youWin.SetActive(false);
                    SoundManager.instance.PlaySound(2);
					if (PlayerPrefs.GetInt("Achievement_GoodSport",0)==0)
					{
						PlayerPrefs.SetInt("Achievement_GoodSport",1);
						PlayerPrefs.Save();
					}
                }
            }
        }
    }

    /// <summary>
    /// Ends the match at once as a loss, with slow motion and the lose banner, and still credits
    /// coins.
    /// </summary>
    public void LoseGame()
    {
        gameOverMenu.SetCoinsWon();
        Time.timeScale = 0.2f;
        game = false;
        gameOverMenu.gameObject.SetActive(true);
        redWins.SetActive(false);
        blueWins.SetActive(false);
        youLose.SetActive(true);
        youWin.SetActive(false);
    }

    public void StartNewGame()
	{						
        DestroyAllPlayers();
        StartGame();
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so after a goal at 0.2 speed the pause lasts about 5 real
    /// seconds. After a shot over the bar it lasts 1 second.
    /// </summary>
    IEnumerator StartGameDelayed()
    {
        gameObject.GetComponent<CameraZoomIn>().StartZoomIn(footBall.transform.position);
        yield return new WaitForSeconds(1f);
        Time.timeScale = 1f;
        StartNewGame();
        // HandleBackgrounds picks up this flag and swaps the background for the new round.
        PlayerPrefs.SetString("canChangeBG", "true");
    }

    public void StartGame()
	{
        // Plays a match-point cue when either side needs one more goal.
        if(rightPlayerScore == 4 || leftPlayerScore == 4)
        {
            SoundManager.instance.PlaySound(9);
        }      

		game = true;
        Time.timeScale = 1f;
        LoadNewPlayers();
		AssignValues();
	}

	/// <summary>
	/// Sets push forces and spawn positions, resets the ball's motion and applies outfits. It must
	/// run after LoadNewPlayers so the player references point at the new instances.
	/// </summary>
	void AssignValues()
	{
		leftForward.GetComponent<LeftPlayer>().SetJumpForce(forwardPushForce);
		leftDefender.GetComponent<LeftPlayer>().SetJumpForce(defenderPushForce);
		rightForward.GetComponent<RightPlayer>().SetJumpForce(forwardPushForce);
		rightDefender.GetComponent<RightPlayer>().SetJumpForce(defenderPushForce);

		footBall.transform.rotation = Quaternion.identity;

		if (winner)
		{
			// With forwardX 5 the ball drops from (2.5, 7) on the right or (−2.5, 7) on the left.
			footBall.transform.position = new Vector3(forwardX/2, 7f,0);
		}
		else
		{
			footBall.transform.position = new Vector3(-forwardX/2, 7f,0);
		}
		footBall.transform.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		footBall.transform.GetComponent<Rigidbody2D>().angularVelocity = 0f;

		leftForward.transform.position = new Vector3(-forwardX, 0f, 0f);
		leftDefender.transform.position = new Vector3(-defenderX, 0f, 0f);

		rightForward.transform.position = new Vector3(forwardX, 0f, 0f);
		rightDefender.transform.position = new Vector3(defenderX, 0f, 0f);
		// Against the computer, the computer's forward jumps with 85% force: 15 × 0.85 = 12.75.
		if (InputManager.instance.isCompAIEnabled)
		{
			leftForward.GetComponent<LeftPlayer> ().SetJumpForce (forwardPushForce * 0.85f);
		}

		gameObject.GetComponent<ClothingManager> ().AssignClothes ();
	}

	/// <summary>
	/// Spawns four fresh players from Resources and overwrites the four player references that the
	/// rest of the class uses.
	/// </summary>
	void LoadNewPlayers()
	{
		// Instantiate Players
		leftForward = Instantiate(Resources.Load("LeftForward", typeof(GameObject))) as GameObject;
		leftDefender = Instantiate(Resources.Load("LeftForward", typeof(GameObject))) as GameObject;
		rightForward = Instantiate(Resources.Load("RightForward", typeof(GameObject))) as GameObject;
		rightDefender = Instantiate(Resources.Load("RightForward", typeof(GameObject))) as GameObject;
    }

    /// <summary>
    /// Sets game to false first so nothing reads the players while they are being removed.
    /// </summary>
    public void DestroyAllPlayers()
    {
        // Destroy Players
        game = false;
		if (leftForward)
		    Destroy(leftForward);
		if (leftDefender)
		    Destroy(leftDefender);
		if (rightForward)
           Destroy(rightForward);
		if (rightDefender)
		  Destroy(rightDefender);
    }

    public void ResetScores()
    {
        leftPlayerScore = 0;
        rightPlayerScore = 0;
    }

	/// <summary>
	/// Restores normal time so slow motion from a goal does not carry into the next scene.
	/// </summary>
	void OnDisable()
	{
		Time.timeScale = 1.0f;
	}

	/// <summary>
	/// After 0.75 seconds it turns on the first 16 sound objects, so mySounds must hold at least
	/// 16. It then plays one of sounds 10 to 13 at random.
	/// </summary>
	IEnumerator ActiveAllSounds()
	{
		yield return new WaitForSeconds (0.75f);
		for (int i = 0; i < 16; i++) {
			mySounds [i].SetActive (true);
		}
        SoundManager.instance.PlaySound(10 + Random.Range(0, 4));
    }

    public void DeActivateAllSounds()
	{
		for (int i = 0; i < 16; i++) {
			mySounds [i].SetActive (false);
		}
	}
}
