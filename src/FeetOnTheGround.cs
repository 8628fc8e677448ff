/*
 * Keeps the head's balancing force on while these feet touch the ground, the ball, a goal or
 * another character's player collider.
 */
using UnityEngine;

public class FeetOnTheGround : MonoBehaviour {

    public PlayerHead playerHead;

    private void OnCollisionEnter2D(Collision2D coll)
    {
        // A first contact counts the same as an ongoing one, so balancing starts on the frame of
        // landing.
        OnCollisionStay2D(coll);
    }

    private void OnCollisionStay2D(Collision2D coll)
    {
        if(coll.gameObject.CompareTag("Ground") || coll.gameObject.CompareTag("Ball") || coll.gameObject.CompareTag("Goal"))
        {
            playerHead.EnableHeadForce();
        }
        else if(coll.gameObject.CompareTag("Player") && coll.gameObject.transform.parent != gameObject.transform.parent)
        {
            playerHead.EnableHeadForce();
        }
    }

    /// <summary>
    /// Uses the same checks as the contact test, so leaving any qualifying surface turns the
    /// balancing force off again.
    /// </summary>
    private void OnCollisionExit2D(Collision2D coll)
    {
        if(coll.gameObject.CompareTag("Ground") || coll.gameObject.CompareTag("Ball") || coll.gameObject.CompareTag("Goal"))
        {
            playerHead.DisableHeadForce();
        }
        else if(coll.gameObject.CompareTag("Player") && coll.gameObject.transform.parent != gameObject.transform.parent)
        {
            playerHead.DisableHeadForce();
        }
    }
}
