/*
 * Holds the menu's audio sources and plays or stops them by list index. The first instance to
 * awaken is kept, and later duplicates destroy their game object.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public static SoundManager instance;

	public List<AudioSource> audioSources;


	void Awake () {
		if (instance == null) {
			instance = this;
		} else {
			Destroy (gameObject);
		}
	}

	public void PlaySound(int index){
		audioSources[index].Play ();
	}

	public void StopAllSounds(){
		for (int i = 0; i < audioSources.Count; i++) {
			audioSources[i].Stop ();
		}
	}

}
