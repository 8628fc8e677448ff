/*
 * Makes a left-team character jump when the red signal is active while its back leg touches the
 * ground. Only one jump is allowed per press.
 */
using UnityEngine;

public class LeftPlayer_BackLeg : MonoBehaviour {

    public float jumpForce = 10f;
    bool jumpable = true;

    private void OnCollisionEnter2D(Collision2D coll)
    {
        OnCollisionStay2D(coll);
    }

    /// <summary>
    /// Public so the leg's second collider can forward its contacts here.
    /// </summary>
    public void OnCollisionStay2D(Collision2D coll)
    {
        if(coll.gameObject.CompareTag("Ground"))
        {
            if(jumpable == true && GotSignal())
            {
                // With the leg upright (up = (0,1)) and a jump force of 15, the body's velocity
                // becomes (0,3)×15 = (0,45). A tilted leg adds sideways speed.
                gameObject.transform.parent.gameObject.GetComponent<Rigidbody2D>().velocity = (2 * gameObject.transform.up + new Vector3(0f, 1f, 0f)) * jumpForce;
                jumpable = false;
            }
        }
    }

    void Update()
    {
        // Re-arms the jump only after the signal is released, so holding the press gives a single
        // jump.
        if(GotSignal() == false)
        {
            jumpable = true;
        }
    }

    private bool GotSignal()
    {
        return InputManager.instance.GetRedInput();
    }
}
