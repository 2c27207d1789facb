/*
 * Moves an enemy shot in a straight line and resolves what it touches. An aiming player is killed,
 * while a player who is not aiming only hears the miss sound. Cars are hit, and sandbags stop the
 * shot unless the player is aiming. Other shots, road bandits, UI buttons and bandits let it pass.
 */
using UnityEngine;

public class EnemyProjectile : MovingCollidableObject
{
	public Vector3 Direction;
	public float ProjectileSpeed;
	public PlayerObject player;
	
	public AudioClip shootSound;
	public AudioClip hitSound;
	public AudioClip failSound;

	private void OnDestroy()
	{
		player = null;
		shootSound = null;
		hitSound = null;
		failSound = null;
	}
	
	/// <summary>
	/// Awake runs during Instantiate, so the shoot sound must already be set on the prefab;
	/// assigning it afterwards plays nothing.
	/// </summary>
	private void Awake()
	{
		AudioManager.Instance.PlaySoundEffect(shootSound);	
	}
	
	public override void OnTriggerEnter( Collider other )
	{
		bool bHandled = false;
		
		if (other.GetComponent<Player>() == player)
		{
			if(other.GetComponent<Player>().bAiming)
			{
				other.GetComponent<Player>().KillPlayer();
				AudioManager.Instance.PlaySoundEffect(hitSound);
			}
			else
			{
				AudioManager.Instance.PlaySoundEffect(failSound);
			}
			Destroy(gameObject);
			bHandled = true;
		}
		
		if (other.GetComponent<PlayerCar>())
		{
			other.GetComponent<PlayerCar>().HitCar();				
			AudioManager.Instance.PlaySoundEffect(hitSound);
			Destroy(gameObject);
			bHandled = true;
		}
		
		// While the player aims, the shot passes over the sandbag; otherwise the cover stops it.
		if(other.GetComponent<Sandbag>())
		{
			if(player.bAiming)
			{
				bHandled = true;
			}
			else
			{
				AudioManager.Instance.PlaySoundEffect(failSound);
				Destroy(gameObject);
				bHandled = true;
			}
		}
		
		if(other.GetComponent<Projectile>() || other.GetComponent<RoadBandit>() || other.GetComponent<UIButton>())
		{
			bHandled = true;
		}
		
		if(!bHandled && !other.GetComponent<Bandit>())
		{
			AudioManager.Instance.PlaySoundEffect(failSound);
			Destroy(gameObject);
		}
	}
	
	public void SetDirection( Vector2 NewDirection )
	{
		Direction = new Vector3(NewDirection.x, NewDirection.y, 0.0f);
	}
	
	void Update()
	{
		transform.position += Direction * Time.deltaTime * ProjectileSpeed;
		// Removes the shot once it is 32 units past any screen edge, e.g. beyond x = 272 on a
		// 480-wide screen.
		if (transform.position.x < -GameManager.ScreenWorldSize.x/2 - 32 ||
			transform.position.x > GameManager.ScreenWorldSize.x/2 + 32 ||
			transform.position.y < -GameManager.ScreenWorldSize.y/2 - 32 ||
			transform.position.y > GameManager.ScreenWorldSize.y/2 + 32)
		{
			Destroy(gameObject);
		}
	}
}
