/*
 * A close encounter in which a randomly chosen walking or crawling zombie advances until it is
 * shot in the head or bites the player. HitSignal records the struck area and sets bHit. HitTarget
 * then either kills the zombie on a head hit or resets the shot state so the player can fire
 * again. A bite deals damage, blocks shooting and finishes the encounter.
 */
using UnityEngine;

public class ZombieCloseEncounter : CloseEncounter
{
	public GameObject zombie;
	public GameObject zombieCrawling;
	
	public float walkSpeed;
	
	public int damageToDeal;
	
    public CloseEncounterHitBox.eHitArea hitArea;
	
	public AudioClip hitSound;
	public AudioClip bitSound;
	
	public bool bBit = false;
	
	bool bCrawling = false;
	
	int lastFrame;
	
	public override void OnDestroy()
	{
		zombie = null;
		zombieCrawling = null;
		hitSound = null;
		bitSound = null;
	}
	
	public override void Awake()
	{
		base.Awake();
		// The whole object is disabled unless the current combat template is a close encounter.
		if(Stats.CurrentCombatTemplate.CombatType != LevelManager.CombatTypeOverride.Combat_CloseEncounter)
		{
			this.gameObject.SetActiveRecursively(false);
		}
	}
	
	public override void OnEnable()
	{
		base.OnEnable();
	}
	
	void Start()
	{	
		// The integer overload excludes the upper bound, so this returns 0 or 1 and a crawler
		// appears half the time.
		if(Random.Range(0,2) == 0)
		{
			bCrawling = true;
			zombieCrawling.SetActiveRecursively(true);
			// The walking zombie keeps the inherited targetSprite; only the crawler replaces it.
			targetSprite = zombieCrawling.GetComponent<PackedSprite>();			
		}
		else
		{
			zombie.SetActiveRecursively(true);
		}
		targetSprite.PlayAnim(1);
	}
	
	public override void Update()
	{
		base.Update();
		
		if(!bKilled && !bBit)
		{
			if(!bCrawling)
			{
				Vector3 curPos = zombie.transform.position;
				zombie.transform.position = new Vector3(curPos.x + Time.deltaTime*walkSpeed, curPos.y, curPos.z);
			}
			else
			{
				// The crawler moves in jumps: when its animation wraps from frame 3 back to 0, it
				// jumps 21 × 3 = 63 units right.
				if(lastFrame == 3 && targetSprite.GetCurAnim().GetCurPosition() == 0)
				{
					Vector3 curPos = zombieCrawling.transform.position;
					zombieCrawling.transform.position = new Vector3(curPos.x + (21.0f * 3), curPos.y, curPos.z);
				}
				
				lastFrame = targetSprite.GetCurAnim().GetCurPosition();
			}
		}
	}
	
	public override void HitTarget()
	{
		if(hitArea == CloseEncounterHitBox.eHitArea.Head && !bBit)
		{
	       targetSprite.PlayAnim(0);        
           AudioManager.Instance.PlaySoundEffect(killSound);
			bKilled = true;
			Achievements.Instance.IncrementAchievement(AchievementManager.EAchievementNames.ACH_Zombicide);
			Achievements.Instance.IncrementAchievement(AchievementManager.EAchievementNames.ACH_SilverBullet);
			SkullInfo.Instance.Increment(eSkull.Kill_Zombies);
		}
		else
		{
			// Any non-head hit, or any hit after a bite, resets delay, the cock-sound flag and
			// bHit.
			delay = -1.0f;
			didCockSound = false;
			AudioManager.Instance.PlaySoundEffect(hitSound);		
			bHit = false;
		}
	}
	
	
	public override void HitSignal(CloseEncounterHitBox.eHitArea inHitArea)
	{
		hitArea = inHitArea;
		bHit = true;
	}
	
	public override void Bit()
	{
		if(!bBit)
		{
			bBit = true;
			CloseEncounter.CanShoot = false;			
			AudioManager.Instance.PlaySoundEffect(bitSound);
			Stats.players[0].ChangeHealth(-damageToDeal);
			
			// A pending conversation destination is cleared and the return level is set to "Road".
			if(!string.IsNullOrEmpty(GameManager.convGoTo))
			{
				GameManager.convGoTo = string.Empty;
				returnLevel = "Road";
			}
			
			Finish();
		}
	}
}
