/*
 * One character or ball of a selection carousel. The current piece stands at its selected scale,
 * the others at a smaller one; MenuCharacterManager sets them at once or lets them glide there.
 */
using System.Collections;
using UnityEngine;

public class CharacterPiece : MonoBehaviour {

	public float priceInDollars;
	public float priceInCoins;

	Vector3 activeScale = Vector3.one;
	Vector3 inactiveScale = Vector3.one * 0.6f;

	public void SetActiveScale(){
		StopAllCoroutines ();
		gameObject.transform.localScale = activeScale;
	}

	public void SetInActiveScale(){
		StopAllCoroutines ();
		gameObject.transform.localScale = inactiveScale;
	}

	public void TransformToActiveScale(){
		StopAllCoroutines ();
		StartCoroutine (ScaleTo (activeScale));
	}

	public void TransformToInactiveScale(){
		StopAllCoroutines ();
		StartCoroutine (ScaleTo (inactiveScale));
	}

	IEnumerator ScaleTo(Vector3 endScale){
		// Like MenuCharacterManager.SetCamera, the glide takes about half a second.
		Vector3 startScale = gameObject.transform.localScale;

		float progress = 0;

		while (progress < 1) {
			yield return null;

			progress += Time.deltaTime * 2;
			gameObject.transform.localScale = Vector3.Lerp (startScale, endScale, progress);
		}

		gameObject.transform.localScale = endScale;
	}
}
