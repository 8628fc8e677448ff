/*
 * Plays sound 0 each time the ball hits an object tagged Player or Goal.
 */
using UnityEngine;

public class BallSound : MonoBehaviour {

    private void OnCollisionEnter2D(Collision2D coll)
    {
        if(coll.gameObject.CompareTag("Player") || coll.gameObject.CompareTag("Goal"))
        {
            SoundManager.instance.PlaySound(0);
        }
    }
}
