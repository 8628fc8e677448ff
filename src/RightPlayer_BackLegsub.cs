/*
 * Passes ongoing collisions from a second leg collider to the right back leg's jump check.
 */
using UnityEngine;

public class RightPlayer_BackLegsub : MonoBehaviour {

    public RightPlayer_BackLeg backLeg;

    private void OnCollisionStay2D(Collision2D coll)
    {
        backLeg.OnCollisionStay2D(coll);
    }
}
