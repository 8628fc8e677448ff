/*
 * Holds the sprite renderers for a left-team character. It sets the jump force on that character's
 * back leg.
 */
using UnityEngine;

public class LeftPlayer : MonoBehaviour {

    public LeftPlayer_BackLeg backLeg;

	public SpriteRenderer headObject;
	public SpriteRenderer leftArm;
	public SpriteRenderer rightArm;
	public SpriteRenderer leftLeg;
	public SpriteRenderer rightLeg;
	
	public void SetJumpForce (float jumpForce) {
		backLeg.jumpForce = jumpForce;
	}

	/// <summary>
	/// The arm sprite is used for both arms and the leg sprite for both legs.
	/// </summary>
	public void AssignImages(Sprite head, Sprite body, Sprite arm, Sprite leg)
	{
		gameObject.GetComponent<SpriteRenderer> ().sprite = body;
		headObject.sprite = head;
		leftArm.sprite = arm;
		rightArm.sprite = arm;
		leftLeg.sprite = leg;
		rightLeg.sprite = leg;
	}
}
