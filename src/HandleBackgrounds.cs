/*
 * Picks a random background sprite at start. It picks again whenever the "canChangeBG" preference
 * has been set to "true".
 */
using System.Collections.Generic;
using UnityEngine;

public class HandleBackgrounds : MonoBehaviour {

    public List<Sprite> sampleBackgrounds;
    
	// Use this for initialization
	void Start () {
        gameObject.GetComponent<SpriteRenderer>().sprite = sampleBackgrounds[Random.Range(0, sampleBackgrounds.Count)];
    }
	
	// Update is called once per frame
	void Update () {
        // Setting the flag back to "false" makes each request produce exactly one new background.
        if(PlayerPrefs.GetString("canChangeBG") == "true")
        {
            PlayerPrefs.SetString("canChangeBG", "false");
            gameObject.GetComponent<SpriteRenderer>().sprite = sampleBackgrounds[Random.Range(0, sampleBackgrounds.Count)];
        }
	}
}
