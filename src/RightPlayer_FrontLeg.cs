/*
 * Rotates a front leg directly by angular velocity from the blue input: held, it swings at
 * angularVelocityOfLegOnKick until the 275 to 280 degree band stops it; released, it swings back
 * at a quarter of that speed.
 */
using UnityEngine;

public class RightPlayer_FrontLeg : MonoBehaviour
{
    Rigidbody2D rb2D;
    public float angularVelocityOfLegOnKick = -100;

    void Start () 
    {
        rb2D = gameObject.GetComponent<Rigidbody2D>();
	}

    void Update()
    {
        if (GotSignal() && (gameObject.transform.localEulerAngles.z < 90  || gameObject.transform.localEulerAngles.z > 280))
        {
            rb2D.angularVelocity = angularVelocityOfLegOnKick;
            // With the default -100 this adds 5 to the parent's angular velocity every frame, so
            // the counter-spin builds up while the kick lasts.
            rb2D.gameObject.transform.parent.gameObject.GetComponent<Rigidbody2D>().angularVelocity -= angularVelocityOfLegOnKick * 0.05f;
        }
        else if (GotSignal() && gameObject.transform.localEulerAngles.z > 275 && gameObject.transform.localEulerAngles.z < 280)
        {
            rb2D.angularVelocity = 0;
        }
        else if(GotSignal() && gameObject.transform.localEulerAngles.z > 200 && gameObject.transform.localEulerAngles.z < 275 )
        {
        }
        else if (!GotSignal() && gameObject.transform.localEulerAngles.z > 180 && gameObject.transform.localEulerAngles.z < 355 )
        {
            // -100 times -0.25 gives 25, turning the leg back.
            rb2D.angularVelocity = angularVelocityOfLegOnKick * -0.25f;
        }
    }

    bool GotSignal()
    {
        return InputManager.instance.GetBlueInput();
    }
}
