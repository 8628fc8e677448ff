/*
 * Passes ongoing collisions from a second leg collider to the back leg's jump check.
 */
using UnityEngine;

public class LeftPlayer_BackLegsub : MonoBehaviour {

    public LeftPlayer_BackLeg backLeg;

    private void OnCollisionStay2D(Collision2D coll)
    {
        backLeg.OnCollisionStay2D(coll);
    }
}
