/*
 * Bullet spawned by Player.FireProjectile, aimed with SetDirection, and moved in world space by
 * Direction times ProjectileSpeed each frame. Awake plays the shot sound and doubles the speed
 * when the matching combat tech is on. OnTriggerEnter sorts what was hit into kills, passes and
 * misses; a miss, or leaving the screen, resets the silver-bullet achievement progress and
 * destroys the bullet.
 */
using UnityEngine;

public class Projectile : MovingCollidableObject
{
#region Projectile Variables
	public Vector3 Direction;
	
	public float ProjectileSpeed;
	
	public AudioClip shootSound;
	public AudioClip hitSound;
	public AudioClip failSound;
#endregion
	
	private bool hitBoxDelay;
	
	void OnDestroy()
	{
		shootSound = null;
		hitSound = null;
		failSound = null;
	}
	
	void Awake()
	{
		AudioManager.Instance.PlaySoundEffect(shootSound);
		
		// Combat Tech
		if( CombatTraining.Instance.CheckCombatTechOn("Faster Bullets") )
		{
			ProjectileSpeed *= 2.0f;
		}
	}

	override public void OnTriggerEnter( Collider other )
	{
		bool Stop = false;
		
		// Zombies and bears are hit through a ZombieHitbox child, so the owner is read from the
		// hitbox's parent.
		if( other.GetComponent<ZombieHitbox>() )
		{
			if( other.transform.parent.GetComponent<Zombie>() )
			{
				if( other.transform.parent.GetComponent<Zombie>().bIsDead == true )
				{
					// A dead zombie's hitbox lets the bullet pass on.
					Stop = true;
				} else {
					other.transform.parent.GetComponent<Zombie>().KillZombie();
					AudioManager.Instance.PlaySoundEffect(hitSound);
					Destroy(gameObject);
				}
				
			} else if( other.transform.parent.GetComponent<Bear>() ) {
				// A bear is slowed rather than killed.
				other.transform.parent.GetComponent<Bear>().SlowBear();
				AudioManager.Instance.PlaySoundEffect(hitSound);
				Destroy(gameObject);
			}
			
		} else if( other.GetComponent<Zombie>() || other.GetComponent<Bear>() ) {
			// Touching a zombie's or bear's own collider does nothing; only the hitbox counts.
			Debug.Log( Time.realtimeSinceStartup + " Hit a zombie base!" );
		} else if( other.GetComponent<Bandit>() ) {
			// A bandit can be killed only while aiming; otherwise the bullet is spent with the
			// fail sound.
			if( other.GetComponent<Bandit>().bAiming )
			{
				other.GetComponent<Bandit>().Kill();
				AudioManager.Instance.PlaySoundEffect(hitSound);
				Destroy(gameObject);
			}else{
				AudioManager.Instance.PlaySoundEffect(failSound);
				Destroy(gameObject);
			}
		}else if( other.GetComponent<ZombieDog>() ) {
			if( other.GetComponent<ZombieDog>().bIsDead == true )
			{
				Stop = true;
			} else {
				other.GetComponent<ZombieDog>().Hit();
				AudioManager.Instance.PlaySoundEffect(hitSound);
				Destroy(gameObject);
			}
		} else if( other.GetComponent<Sandbag>() || other.GetComponent<EnemyProjectile>() || other.GetComponent<Turret>() || other.GetComponent<TutorialDude>() || other.GetComponent<Collect>() ) {
			Stop = true;
		} else if ( !Stop && !other.GetComponent<Player>() ) {
			
			AchievementManager.UpdateAchievementProgress
			( AchievementManager.EAchievementNames.ACH_SilverBullet, 0 );
			AudioManager.Instance.PlaySoundEffect(failSound);
			
			Destroy( gameObject );
			
			Debug.Log( Time.realtimeSinceStartup + " FUCK" );
		}
	}
	
	public void SetDirection( Vector2 NewDirection )
	{
		// Player passes a normalized vector, so the bullet travels at ProjectileSpeed.
		Direction = new Vector3( NewDirection.x, NewDirection.y, 0.0f );
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.position += Direction * Time.deltaTime * ProjectileSpeed;
		
		// Bounds are half the screen world size plus a 32-unit margin around the origin: for a
		// width of 960 the bullet is removed past x = -512 or 512.
		if( transform.position.x < -GameManager.ScreenWorldSize.x / 2.0f - 32 ||
			transform.position.x > GameManager.ScreenWorldSize.x / 2.0f + 32 ||
			transform.position.y < -GameManager.ScreenWorldSize.y / 2.0f - 32 ||
			transform.position.y > GameManager.ScreenWorldSize.y / 2.0f + 32 )
		{
			
			// Leaving the screen counts as a miss.
			AchievementManager.UpdateAchievementProgress
			( AchievementManager.EAchievementNames.ACH_SilverBullet, 0 );
				
			Destroy( gameObject );
		}
	}
}
