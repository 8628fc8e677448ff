/*
 * Swings a left-team character's front leg for a kick while the red signal is held. It returns the
 * leg to rest when the signal is released.
 */
using UnityEngine;

public class LeftPlayer_FrontLeg : MonoBehaviour {

    Rigidbody2D rb2D;
    public float angularVelocityOfLegOnKick = 100f;
    
	// Use this for initialization
	void Start ()
    {
        rb2D = gameObject.GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // The leg keeps turning at 100 degrees per second while its local angle is below 80 or
        // above 300.
        if(GotSignal() == true &&
            (gameObject.transform.localEulerAngles.z < 80 ||
            gameObject.transform.localEulerAngles.z > 300))
        {
            rb2D.angularVelocity = angularVelocityOfLegOnKick;
            // Each frame the parent body's angular velocity drops by 5, at the default 100 × 0.05,
            // so the body leans back as the leg swings.
            rb2D.gameObject.transform.parent.gameObject.GetComponent<Rigidbody2D>().angularVelocity -= angularVelocityOfLegOnKick * 0.05f;
        }
        else if(GotSignal() == true &&
            gameObject.transform.localEulerAngles.z > 80 &&
            gameObject.transform.localEulerAngles.z < 85)
        {
            // Holding the leg between 80 and 85 degrees stops it there at the top of the kick.
            rb2D.angularVelocity = 0.0f;    
        }
        else if(GotSignal() == false)
        {
            // After release, a leg between 5 and 180 degrees swings back at a quarter of the kick
            // speed, which is −25 at the default.
            if(gameObject.transform.localEulerAngles.z > 5)
            {
                if(gameObject.transform.localEulerAngles.z < 180)
                {
                    rb2D.angularVelocity = angularVelocityOfLegOnKick * -0.25f;
                }
            }
        }
    }

    private bool GotSignal()
    {
        return InputManager.instance.GetRedInput();
    }
}
