/*
 * Walks one credits name across the screen as a zombie. Init sets the text and sizes its collider.
 * StartMoving starts a walk toward the mirror of the start x. Update reports to the Credits owner
 * on reaching that point or, for the last zombie, on passing x = 0. A trigger hit switches it to a
 * faster dead state and counts a kill.
 */
using UnityEngine;

public class CreditsZombie : MonoBehaviour {
	
	public SpriteText spriteText;
	public PackedSprite sprite;
	public BoxCollider textCollider;
	
	private float walkingSpeed = 80.0f;
	private float deadSpeed = 200.0f;
	private float moveSpeed;
	
	private Credits credits;
	
	private float killX;
	
	private bool bMoving = false;
	public bool bLastZombie = false;
	
	private void OnDestroy() {
		spriteText = null;
		sprite = null;
		textCollider = null;
		credits = null;
	}
	
	public BoxCollider Init(string inText) {
		spriteText.Text = inText;
		float chrSize = spriteText.characterSize;
		textCollider = spriteText.GetComponent<BoxCollider>();
		// The width is character size times character count, so 12 characters at size 20 give a
		// box 240 wide.
		textCollider.size = new Vector3(chrSize*inText.Length, chrSize, 1);
		return textCollider;
	}
	
	public void StartMoving(Credits inCredits) {
		credits = inCredits;
		if(spriteText.Text == "Jordan Sample") {
			sprite.PlayAnim(2);
		} else {
			sprite.PlayAnim(0);
		}
		moveSpeed = walkingSpeed;
		// The zombie stops counting as walking at the point mirrored across x = 0, so a start at x
		// -600 gives killX 600.
		killX = -transform.position.x;
		bMoving = true;
	}
	
	public void LastZombie() {
		bLastZombie = true;
	}
	
	private void Update() {
		if(bMoving) {
			Vector3 currentPos = transform.position;
			transform.position = new Vector3(currentPos.x + moveSpeed*Time.deltaTime*credits.FF, currentPos.y, currentPos.z);
			
			// These checks use the position from before this frame's step.
			if(currentPos.x >= killX) {
				credits.AddToList(this);
			}
			
			if(bLastZombie && currentPos.x > 0.0f) {
				credits.MoveCredits();
			}
		}
	}
	
	private void OnTriggerEnter() {
		sprite.PlayAnim(1);
		moveSpeed = deadSpeed;
		spriteText.Color = new Color(0.49411765f, 0.22352941f, 0.32156864f);
		GetComponent<AudioSource>().Play();
		credits.AddKill();
	}
}
