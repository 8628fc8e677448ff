/*
 * Applies a torque-like push to a character's head that grows with how far the body tilts, so the
 * character rights itself. The push runs as a coroutine that FeetOnTheGround turns on and off as
 * the feet gain and lose support.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerHead : MonoBehaviour {

    Rigidbody2D rb2D;
    public float stabilityForce = 15f;
    IEnumerator coroutineForce;
    bool headForceEnabled;

    // Use this for initialization
    void Start () {
        rb2D = gameObject.GetComponent<Rigidbody2D>();
        // One enumerator is created once and reused. Stopping and starting it resumes the same
        // loop instead of creating a new one.
        coroutineForce = UpdateForce();
	}

    public void DisableHeadForce()
    {
        if(headForceEnabled)
        {
            headForceEnabled = false;
            StopCoroutine(coroutineForce);
        }
    }

    public void EnableHeadForce()
    {
        // The flag keeps repeated contact calls from starting the loop a second time.
        if(!headForceEnabled)
        {
            headForceEnabled = true;
            StopCoroutine(coroutineForce);
            StartCoroutine(coroutineForce);
        }
    }

    IEnumerator UpdateForce()
    {
        while (true)
        {
            // At a tilt of 30 degrees the push is 30 × 15 = 450 along the head's right axis. At
            // 330 degrees it is (330 − 360) × 15 = −450, pushing the other way. At exactly 0 or
            // 180 there is no push.
            float rotationInZ = gameObject.transform.parent.localEulerAngles.z;
            Vector3 clockwiseDir = gameObject.transform.right;
            clockwiseDir.Normalize();
            if (rotationInZ > 0f && rotationInZ < 180f)
            {
                rb2D.AddForce(rotationInZ * stabilityForce * clockwiseDir);
            }
            else if (rotationInZ > 180f && rotationInZ < 360f)
            {
                rb2D.AddForce((rotationInZ - 360) * stabilityForce * clockwiseDir);
            }
            yield return null;
        }
    }
}
