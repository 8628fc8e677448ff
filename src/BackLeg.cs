/*
 * Couples a back leg's contact with Stand-tagged objects to the head's balancing force, enabled
 * while touching and disabled on leaving, and launches the parent body while the left mouse button
 * is held during contact.
 */
using UnityEngine;

public class BackLeg : MonoBehaviour
{
    public HeadForce headForce;
    public float pushForce = 10;

    bool GotSignal()
    {
        return Input.GetMouseButton(0);
    }

    private void OnCollisionStay2D(Collision2D coll)
    {
        if(coll.gameObject.CompareTag("Stand"))
        {
            headForce.EnableHeadForce();
            if(GotSignal())
            {
                // Overwrites, rather than adds to, the parent's velocity; pushForce 10 on an
                // upright leg gives (0, 10).
                gameObject.transform.parent.gameObject.GetComponent<Rigidbody2D>().velocity = gameObject.transform.up * pushForce;
            }
        }
    }

    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.CompareTag("Stand"))
        {
            headForce.EnableHeadForce();
        }
    }

    private void OnCollisionExit2D(Collision2D coll)
    {
        if (coll.gameObject.CompareTag("Stand"))
        {
            headForce.DisableHeadForce();
        }
    }
}
