/*
 * Drives a ConstantForce2D on the head each frame from its tilt, with enable and disable calls
 * that switch the force and its update coroutine together.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HeadForce : MonoBehaviour
{
    public Vector2 maxForce;

    ConstantForce2D cf2D;
    IEnumerator coroutineForce;

    void Start ()
    {
        cf2D = gameObject.GetComponent<ConstantForce2D>();

        coroutineForce =  UpdateForce();
        StartCoroutine(coroutineForce);
	}

    public void DisableHeadForce()
    {
        if (cf2D.enabled == true)
        {
            cf2D.enabled = false;
            StopCoroutine(coroutineForce);
        }
    }

    public void EnableHeadForce()
    {
        if (cf2D.enabled == false)
        {
            cf2D.enabled = true;
            StopCoroutine(coroutineForce);
            StartCoroutine(coroutineForce);
        }
    }

    IEnumerator UpdateForce()
    {
        Vector3 forceDir = maxForce;
        forceDir.z = 0;
        forceDir.Normalize();

        while (true)
        {
            Vector3 headDir = new Vector3(gameObject.transform.up.x, gameObject.transform.up.y, 0);
            headDir.Normalize();

            // The cross magnitude is the sine of the tilt away from forceDir, so the force goes
            // from maxForce when aligned to twice maxForce at 90 degrees; maxForce (0,10) tilted
            // 90 gives (0,20).
            cf2D.force = Vector3.Cross(forceDir, headDir).magnitude * maxForce + maxForce;

            yield return null;
        }
    }
}
