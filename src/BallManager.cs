/*
 * Replaces the current ball with a new instance of the prefab at the saved "Ball" index, which
 * defaults to the first entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class BallManager : MonoBehaviour {

    public List<GameObject> balls;

    public GameObject CreateNewBall(GameObject currentBall)
    {
        if(currentBall != null)
            Destroy(currentBall);

        GameObject newBall = Instantiate(balls [PlayerPrefs.GetInt ("Ball", 0)]);

        return newBall;
    }
}
