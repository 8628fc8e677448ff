/*
 * Turns mouse presses, or a simple computer opponent, into kick signals for the red (left) and
 * blue (right) teams. It is a singleton.
 */
using UnityEngine;

public class InputManager : MonoBehaviour {

    public static InputManager instance;
    public bool isCompAIEnabled;

    LocalGameManager gameManager;
    private bool kickAI;
    private Transform football;

	void Awake ()
    {
        if(instance == null)
        {
            Debug.Log("Assigning Instance");
            instance = this;
        }
        // Mode 1 means against the computer and mode 2 means two players. Any other value keeps
        // the inspector setting.
        int gameMode = PlayerPrefs.GetInt("GamePlayMode", 0);
        if(gameMode == 1)
            isCompAIEnabled = true;
        else if(gameMode == 2)
            isCompAIEnabled = false;
    }

    /// <summary>
    /// Returns the red team's signal. A computer-controlled red uses kickAI. In two-player mode red
    /// is a held press on the left half of the screen.
    /// </summary>
    public bool GetRedInput()
    {
        if (gameManager.game == true)
        {
            if (isCompAIEnabled == true)
                return kickAI;
            return (Input.GetMouseButton(0) && Input.mousePosition.x < Screen.width * 0.5f);
        }
        return false;
    }

    /// <summary>
    /// Against the computer the human plays blue, so a press anywhere counts. In two-player mode
    /// only the right half counts.
    /// </summary>
    public bool GetBlueInput()
    {
        if(gameManager.game == true)
        {
            if (isCompAIEnabled == true)
                return Input.GetMouseButton(0);
            return (Input.GetMouseButton(0) && Input.mousePosition.x > Screen.width * 0.5f);
        }
        return false;
    }

    // Use this for initialization
    void Start () {
        gameManager = LocalGameManager.instance;
        if(gameManager == null)
        {
            Debug.LogError("Game Manager instance is still null");
        }
        football = gameManager.footBall.transform;
	}
    
    // Update is called once per frame
    void Update () {
        // On about one frame in five the computer re-decides whether to kick, so its choice
        // persists for a few frames at a time.
        if (gameManager.game == true)
        {   
            if(isCompAIEnabled == true)
            {
                if (randomBool(0.2f))
                {
                    kickAI = CheckForNewStrategy();
                }
            }
        }
        else
        {
            // Between rounds the computer's kick is cleared so it does not carry over.
            kickAI = false;
        }
    }

    /// <summary>
    /// Returns true 95% of the time when either left player is within 4 units of the ball
    /// horizontally, and 5% of the time otherwise.
    /// </summary>
    private bool CheckForNewStrategy()
    {
        if (Mathf.Abs(gameManager.leftForward.transform.position.x - football.position.x) < 4.0f)
        {
            return randomBool(0.95f);
        }

        if (Mathf.Abs(gameManager.leftDefender.transform.position.x - football.position.x) < 4.0f)
        {
            return randomBool(0.95f);
        }
        
        return randomBool(0.05f);
    }

    /// <summary>
    /// Compares the chance against a uniform draw from 0 to 1. For example, 0.2 returns true about
    /// 20% of the time.
    /// </summary>
    private bool randomBool(float trueProbability)
    {
        if (trueProbability >= Random.Range(0.0f, 1.0f))
            return true;
        return false;
    }
}
