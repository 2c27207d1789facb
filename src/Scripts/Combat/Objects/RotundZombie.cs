/*
 * A zombie that takes two kills. The first KillZombie call only stuns it for StunTime seconds, and
 * it stops moving and animating during that time. The second call runs the full death bookkeeping
 * and adds a fat-zombie skull count. Otherwise Update matches the base zombie, apart from the stun
 * pause.
 */
using UnityEngine;

public class RotundZombie : Zombie 
{		
	public bool bWasStunned = false;
	
	public float StunTime;
		
	/// <summary>
	/// Holds the level time when the stun ends; -1 until the first hit.
	/// </summary>
	public float IdleTimer = -1.0f;
	
	public override void KillZombie()
	{
		if(bWasStunned)
		{
			bIsDead = true;
			GetComponentInChildren<ZombieHitbox>().gameObject.SetActive(false);
			GetComponent<PackedSprite>().PlayAnim("Dead");
			DeathPosition = this.transform.localPosition;
			
			player.EnemyKilled();
			GetComponent<BoxCollider>().isTrigger = false;
			GetComponent<BoxCollider>().enabled = false;
			LevelManager.RemoveCollidableObject(this);
			LevelManager.KilledZombie();
			Achievements.Instance.IncrementAchievement(AchievementManager.EAchievementNames.ACH_Zombicide);
			Achievements.Instance.IncrementAchievement(AchievementManager.EAchievementNames.ACH_SilverBullet);
			SkullInfo.Instance.Increment(eSkull.Kill_Zombies);
			SkullInfo.Instance.Increment(eSkull.Kill_Fat);
		}
		else
		{
			bWasStunned = true;
			// With StunTime 3 and a hit at 20s, movement resumes once timeSinceLevelLoad reaches
			// 23.
			IdleTimer = Time.timeSinceLevelLoad + StunTime;
			return;
		}
		
	}
	
	void  Update()
	{
		if (rigidbody.velocity != Vector3.zero)
		{
			rigidbody.velocity = Vector3.zero;
		}
		if(bIsDead)
		{
			transform.localPosition = DeathPosition;
			if(DeathPosition.x + 20.0f < LevelManager.WorldCoordsLeftBounds || DeathPosition.x - 20.0f > LevelManager.WorldCoordsRightBounds)
			{
				Destroy(this.gameObject);
			}
		}
		else
		{
			// bWasStunned stays true after the stun expires, so the next KillZombie call kills it.
			if (!bWasStunned || IdleTimer <= Time.timeSinceLevelLoad)
			{
				UpdateBasePosition();
				UpdateBaseAnimation();
			}
			
			if(!bInCollision)
			{
				MoveTarget = LevelManager.GetPlayerPosition();
			}
		}
	}
}
