/*
 * An enemy that walks to a point 120 units beside the player, on the side it is already on. Within
 * 10 units of that point it growls and then pounces at the player. Update picks the target,
 * UpdateBasePosition moves the dog (at double speed while pouncing, after a freeze of
 * pounceHoldTime), and UpdateBaseAnimation paces the sprite through UpdateFacing. Hit kills it on
 * the third call, after which Update pins it where it died.
 */
using UnityEngine;

public class ZombieDog : MovingCollidableObject
{
	public PlayerObject player;
	public bool bIsDead = false;
	protected Vector3 DeathPosition = Vector3.zero;
	/// <summary>
	/// Hits left before death; Hit acts only when this lands exactly on zero.
	/// </summary>
	private int health = 3;
	private float pounceHoldTime = 1.5f;
	private bool bPouncing = false;
	private float pounceStart;
	public AudioClip growlSound;
	public AudioClip pounceSound;
	private bool bPlayedPounce;
	/// <summary>
	/// Sprite frame seen on the previous pounce update, used to detect the animation wrapping.
	/// </summary>
	private int lastFrame;
	
	private void OnDestroy()
	{
		player = null;
		growlSound = null;
		pounceSound = null;
	}
	
	public override void OnTriggerEnter(Collider other)
	{
		if (!bIsDead)
		{
			// Zombies or dogs that are already dead are ignored rather than collided with.
			if (other.GetComponent<Zombie>() != null)
			{
				if (!other.GetComponent<Zombie>().bIsDead)
				{
					BaseHandleCollision(other);
				}
			}
			else if (other.GetComponent<ZombieDog>() != null)
			{
					if (!other.GetComponent<ZombieDog>().bIsDead)
					{
						BaseHandleCollision(other);
					}
			}
			else if (other.GetComponent<Player>())
			{
			    other.GetComponent<Player>().KillPlayer();
			}
			else if(!other.GetComponent<Projectile>())
			{
				BaseHandleCollision(other);
			}
		}
	}
	
	public void Hit()
	{
		--health;
		// Further hits push health below zero, so the kill bookkeeping runs only once.
		if (health == 0)
		{
			bIsDead = true;
			gameObject.GetComponent<PackedSprite>().PlayAnim("Dead");
			DeathPosition = gameObject.transform.localPosition;
			gameObject.GetComponent<BoxCollider>().isTrigger = false;
			player.EnemyKilled();
			LevelManager.RemoveCollidableObject(this);
			Achievements.Instance.IncrementAchievement(AchievementManager.EAchievementNames.ACH_Zombicide);
			Achievements.Instance.IncrementAchievement(AchievementManager.EAchievementNames.ACH_SilverBullet);
			SkullInfo.Instance.Increment(eSkull.Kill_Zombies);
		}
	}
	
	void Update()
	{
	    if (!bIsDead)
	    {
	        // While in a collision the old target is kept, and UpdateBasePosition decides when the
	        // collision ends.
	        if (!bInCollision)
	        {
				if(!bPouncing)
				{
		            if (player.transform.position.x > transform.position.x)
					{		// The character always wants to be left or right of the player.
						MoveTarget = LevelManager.GetPlayerPosition() + new Vector3(-120,0,0);
					}
				    else
					{
						MoveTarget = LevelManager.GetPlayerPosition() + new Vector3(120,0,0);
					}
					// Example: player at x=500 and dog at x=300 gives a target 120 left of the
					// player; the pounce starts once the dog is within 10 units of it.
					if(Vector2.Distance(new Vector2(GetLocalPosition().x, GetLocalPosition().y), new Vector2(MoveTarget.x, MoveTarget.y)) < 10f)
					{
						bPouncing = true;						
						AudioManager.Instance.PlaySoundEffect(growlSound);
						pounceStart = GameManager.GameTime;
					}
				}
				else
				{	
					MoveTarget = LevelManager.GetPlayerPosition();					
				}
	        }
			
			UpdateBasePosition();
			UpdateBaseAnimation();
	    }
		else 
		{
			// Reapplying the saved spot every frame keeps the corpse fixed where it died.
			transform.localPosition = DeathPosition;
		}
	}

	public override void UpdateBasePosition()
	{
		LocalPositionDump = GetLocalPosition();
		// Reset first so that a frame with no movement reports zero to UpdateBaseAnimation.
		LastFrameMovementSqMagnitude = 0f;
		
		Vector3 WalkVector = MoveTarget - GetLocalPosition();
		WalkVector.z = 0;
		Debug.Log("mag: "+WalkVector.sqrMagnitude+"\nCanLeave: "+bCanLeaveCollision);
		if(WalkVector.sqrMagnitude > 1 && bCanLeaveCollision)
		{
			bInCollision = false;
		}
		
		// Within a squared distance of 10 the dog stops, and the pounce-ending check below does
		// not run.
		if (WalkVector.sqrMagnitude > 10)
		{
			Vector3 FrameMovement = GetWalkDistanceForDelta();
			if(bPouncing)
				FrameMovement *= 2;
			Vector3 curPos = GetLocalPosition();
			
			Vector3 newPos = new Vector3(curPos.x + FrameMovement.x, curPos.y + FrameMovement.y, 0);
			newPos = ComputeZDepthPosition(newPos);
			// Recorded before the hold check, so it holds the intended step even while the dog is
			// held still.
			LastFrameMovement = newPos - curPos;
			LastFrameMovementSqMagnitude = (newPos - curPos).sqrMagnitude;
			if(!bPouncing)
				SetLocalPosition(newPos);
			else
			{
				// Example: a growl at time 10.0 holds the dog until just after 11.5.
				if(pounceStart+pounceHoldTime < GameManager.GameTime)
				{
					SetLocalPosition(newPos);
					if(!bPlayedPounce)
					{
						bPlayedPounce = true;
						AudioManager.Instance.PlaySoundEffect(pounceSound);
					}
					if(GetComponent<PackedSprite>().IsAnimating())
					{
						// The pounce ends when the animation wraps from frame 4 back to frame 0.
						if(lastFrame == 4 && GetComponent<PackedSprite>().GetCurAnim().GetCurPosition() == 0)
						{
							bPouncing = false;
							bPlayedPounce = false;
						}
						lastFrame = GetComponent<PackedSprite>().GetCurAnim().GetCurPosition();
					}
				}
			}
		}				
	}
	public override void UpdateBaseAnimation()
	{
		// Example: at a deltaTime of 0.02 the dog counts as moving only if its squared step
		// exceeds 0.008.
		if(((LastFrameMovementSqMagnitude > Time.deltaTime * (0.4f)) || bPouncing))
		{			
			ExposedTransformPosition = GetLocalPosition();
			
			Vector3 WalkVector = MoveTarget - GetLocalPosition();
			UpdateFacing(WalkVector);
			// During a pounce UpdateFacing handles pausing, so this unpause is skipped.
			if(!GetComponent<PackedSprite>().IsAnimating() && !bPouncing)
			{
				GetComponent<PackedSprite>().UnpauseAnim();
			}
		}
		else
		{
			GetComponent<PackedSprite>().PauseAnim();
		}
	}
	public override void UpdateFacing(Vector3 Dir)
	{
		if(!bPouncing)
			GetComponent<PackedSprite>().DoAnim("Move");
		else
		{
			GetComponent<PackedSprite>().DoAnim("Pounce");
			// The pounce animation stays frozen for the same hold that keeps the dog still.
			if(pounceStart+pounceHoldTime < GameManager.GameTime)
			{
				GetComponent<PackedSprite>().UnpauseAnim();
			}
			else
			{
				GetComponent<PackedSprite>().PauseAnim();
			}
		}
		
		// Any x of zero or less gets the 180-degree turn about Y.
		if(Dir.x > 0f)
		{
			transform.eulerAngles = new Vector3(0,0,0);
		}
		else
		{
			transform.eulerAngles = new Vector3(0,180,0);
		}
		
	}
}
