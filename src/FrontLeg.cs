/*
 * Swings a front leg by mouse: holding the left button kicks it forward along its right axis,
 * releasing pulls it back at a tenth of the force, and each push is mirrored onto the back leg so
 * the legs push apart.
 */
using UnityEngine;

[RequireComponent (typeof(Rigidbody2D))]
public class FrontLeg : MonoBehaviour
{
    public Rigidbody2D backLegRigidBody2D;
    public bool leftTeam = true;
    public float kickForce = 50;

    Rigidbody2D rb2D;

    bool GotSignal()
    {
        return Input.GetMouseButton(0);
    }

    void Start ()
    {
        rb2D = gameObject.GetComponent<Rigidbody2D>();
    }
	
	void Update ()
    {
        if (GotSignal())
        {
            // localEulerAngles.z runs from 0 to 360, so this allows the kick only between about
            // -60 and 85 degrees.
            if ( gameObject.transform.localEulerAngles.z < 85  || gameObject.transform.localEulerAngles.z > 300)
            {
                Vector2 force = gameObject.transform.right;
                Vector2 forceToAdd = kickForce * force / force.magnitude;
                rb2D.AddForce(forceToAdd);
                backLegRigidBody2D.AddForce(-forceToAdd);
            }
        }
        else if(!GotSignal())
        {
            if(gameObject.transform.localEulerAngles.z > 20  && gameObject.transform.localEulerAngles.z < 300)
            {
                Vector2 force = -gameObject.transform.right;
                // With kickForce 50 the return pull is 5.
                Vector2 forceToAdd = 0.1f * kickForce * force / force.magnitude;
                rb2D.AddForce(forceToAdd);
                backLegRigidBody2D.AddForce(-forceToAdd);
            }
        }
          
    }

    

}
