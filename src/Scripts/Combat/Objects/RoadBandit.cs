/*
 * Drives a bandit leftward until it passes the player, then holds position and fires a projectile
 * up or down at the player every shootTime seconds. A trigger hit from the player's car starts a
 * crash instead. State moves through three flags in order (bNextToPlayer, bCrashing, bCrashed),
 * and Update picks the animation from the furthest flag reached. After crashing, the bandit slides
 * back toward its start position and is destroyed, crediting a kill, once it comes within 50 units
 * of it.
 */
using UnityEngine;

public class RoadBandit : MovingCollidableObject
{
	
	public PlayerObject player;
	
	public AudioClip hitSound;
	public AudioClip shoutSound;
	public AudioClip cockSound;
	public AudioClip shootSound;
	
	/// <summary>
	/// crashtime is the seconds of tumbling after the hit before the fall guy appears; shootTime is
	/// the gap between shots.
	/// </summary>
	float crashtime = 1.0f;
	float shootTime = 2.0f;
	bool bNextToPlayer = false;
	bool bCrashing = false;
	bool bCrashed = false;
	Vector3 startPos;
	public PackedSprite fallGuy;
	float crashstart = 0.0f;
	float shootStart = 0.0f;
	public GameObject projectile;
	
	void OnDestroy()
	{
		player = null;
		hitSound = null;
		shoutSound = null;
		cockSound = null;
		shootSound = null;
		fallGuy = null;
		projectile = null;
	}
	
	public override void Start()
	{
		base.Start();
		
		fallGuy.gameObject.active = false;
		
		startPos = transform.localPosition;
		// The target sits 2000 units to the left, so the bandit keeps driving left until the
		// passing check in Update stops it.
		MoveTarget = new Vector3(transform.localPosition.x-2000, transform.localPosition.y, transform.localPosition.z);
	}
	
	public override void OnTriggerEnter(Collider other)
	{
		if(other.GetComponent<PlayerCar>())
		{
			// The bandit is dropped from the collidable list and its collider is disabled so the
			// car cannot hit it a second time; its speed is quartered for the tumble.
			LevelManager.RemoveCollidableObject(this);
			GetComponent<Collider>().enabled = false;
			bCrashing = true;
			AudioManager.Instance.PlaySoundEffect(hitSound);
			AudioManager.Instance.PlaySoundEffect(shoutSound);
			MoveTarget = startPos;
			WalkSpeed = WalkSpeed/4.0f;
			crashstart = GameManager.GameTime;
			SkullInfo.Instance.Increment(eSkull.Kill_Bandits);
		}
	}
	
	void Update()
	{
		UpdateBasePosition();
		
		if(bCrashing && !bCrashed)
		{
			// With crashtime 1 and a hit at game time 10, the slide begins on the first frame
			// after time 11.
			if (crashtime + crashstart < GameManager.GameTime)
			{
				bCrashed = true;
				fallGuy.gameObject.active = true;
				// Doubling the quartered speed leaves half the original speed for the slide back
				// to startPos.
				WalkSpeed = WalkSpeed*2;
				MoveTarget = startPos;
			}
		}
		
		if(!bNextToPlayer)
		{
			if(transform.position.x < player.transform.position.x)
			{
				bNextToPlayer = true;
				// Targeting the current position halts movement beside the player.
				MoveTarget = transform.localPosition;
				shootStart = GameManager.GameTime;
				AudioManager.Instance.PlaySoundEffect(cockSound);
			}
		}
		else
		{
			if(!bCrashing)
			{
				// bNextToPlayer stays true after a crash, so this check is what stops the
				// shooting.
				if (shootTime + shootStart < GameManager.GameTime)
				{
					shootStart = GameManager.GameTime;
					AudioManager.Instance.PlaySoundEffect(shootSound);
					Fire();
				}
			}
		}
		
		// After bCrashed, MoveTarget is startPos, so this fires when the slide gets within 50
		// units of the spawn point.
		if(bCrashed && Vector3.Distance(transform.localPosition, MoveTarget) < 50.0f)
		{
			player.EnemyKilled();
			Destroy(this.gameObject);
		}
		
		if(bCrashed)
		{
			GetComponent<PackedSprite>().DoAnim("Slide");
			fallGuy.DoAnim(0);
		}
		else if (bCrashing)
		{
			GetComponent<PackedSprite>().DoAnim("Tumble");
		}
		else if(bNextToPlayer)
		{
			if(transform.position.y > player.transform.position.y)
			{
				//aim down
				GetComponent<PackedSprite>().DoAnim("aimDown");
			}
			else
			{
				//aim up
				GetComponent<PackedSprite>().DoAnim("aimUp");
			}
		}
		else
		{
			GetComponent<PackedSprite>().DoAnim("Drive");
		}
	}
	
	public void Fire()
	{
		// The shot spawns 2 units lower on z and shares the bandit's parent.
		GameObject proj = (GameObject)Instantiate(projectile, new Vector3(transform.position.x, transform.position.y, transform.position.z - 2), Quaternion.identity);
		proj.transform.parent = transform.parent;
		if(transform.position.y > player.transform.position.y)
		{
			//aim down
			proj.GetComponent<EnemyProjectile>().SetDirection(new Vector3(0.0f, -1.0f, 0.0f));
		}
		else
		{
			//aim up
			proj.GetComponent<EnemyProjectile>().SetDirection(new Vector3(0.0f, 1.0f, 0.0f));
		}

		proj.GetComponent<EnemyProjectile>().player = player;
	}
	
	/// <summary>
	/// The empty override keeps the base class facing logic from running.
	/// </summary>
	public override void UpdateFacing(Vector3 Dir)
	{
	}
}
