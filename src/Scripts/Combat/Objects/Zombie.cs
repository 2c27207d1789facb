/*
 * A zombie that heads for the player's position each frame. Collisions with live zombies and
 * obstacles go to the base collision handling, and touching a turret or sandbag kills the player.
 * KillZombie freezes it at its death spot, disables its hitbox and collider, and updates the kill
 * counts. Update then pins the corpse there until it lies more than 20 units outside the level
 * bounds, and then destroys it.
 */
using UnityEngine;

public class Zombie : MovingCollidableObject 
{
	public PlayerObject player;
	
	public bool bIsDead;
	protected Vector3 DeathPosition;
		
	void OnDestroy()
	{
		player = null;
	}
	
	public override void Start()
	{
		bIsDead = false;
		// The hitbox child is re-enabled here because KillZombie turns it off.
		GetComponentInChildren<ZombieHitbox>().gameObject.SetActive(true);
	}
	
	public override void OnTriggerEnter(Collider other)
	{
		if(!bIsDead)
		{
			if(other.GetComponent<Turret>() || other.GetComponent<Sandbag>())
			{
				player.KillPlayer();
			}
			else if(other.GetComponent<Zombie>() != null)
			{
				// Dead zombies are skipped so corpses do not block live ones.
				if(!other.GetComponent<Zombie>().bIsDead)
				{
					BaseHandleCollision(other);
				}
			}
			else if(other.GetComponent<Obstacle>())
			{
				BaseHandleCollision(other);
			}			
		}
	}
	
	public virtual void KillZombie()
	{
		bIsDead = true;
		GetComponentInChildren<ZombieHitbox>().gameObject.SetActive(false);
		GetComponent<PackedSprite>().PlayAnim("Dead");								
		DeathPosition = this.transform.localPosition;
		
		GetComponent<BoxCollider>().isTrigger = false;
		GetComponent<BoxCollider>().enabled = false;
		player.EnemyKilled();
		LevelManager.RemoveCollidableObject(this);
		LevelManager.KilledZombie();
		Achievements.Instance.IncrementAchievement(AchievementManager.EAchievementNames.ACH_Zombicide);
		Achievements.Instance.IncrementAchievement(AchievementManager.EAchievementNames.ACH_SilverBullet);
		SkullInfo.Instance.Increment(eSkull.Kill_Zombies);
		if(this.GetComponent<HalfZombie>() != null)
		{
			SkullInfo.Instance.Increment(eSkull.Kill_Crawlers);
		}
	}
	
	void  Update()
	{
		// Velocity is cleared every frame so physics never moves the zombie; only the movement
		// code positions it.
		if (rigidbody.velocity != Vector3.zero)
		{
			rigidbody.velocity = Vector3.zero;
		}
		if(bIsDead)
		{
			transform.localPosition = DeathPosition;
			// The 20-unit margin lets the corpse leave view first; with a left bound of 0, removal
			// happens once x is below -20.
			if(DeathPosition.x + 20.0f < LevelManager.WorldCoordsLeftBounds || DeathPosition.x - 20.0f > LevelManager.WorldCoordsRightBounds)
			{
				Destroy(this.gameObject);
			}
		}
		else
		{
			UpdateBasePosition();
			UpdateBaseAnimation();
			
			// While colliding, MoveTarget keeps whatever the collision handling set instead of
			// chasing the player.
			if(!bInCollision)
			{
				MoveTarget = LevelManager.GetPlayerPosition();
			}
			else
			{
				Debug.Log("In collision");
			}
		}
	}	
}
