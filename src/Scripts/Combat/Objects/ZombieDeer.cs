/*
 * Runs a deer 2000 units left from its spawn, with a coin flip choosing the Buck or Deer
 * animation. On touching a PlayerCar it hits the car, disables its own collider, plays a sound and
 * veers away at half speed.
 */
using UnityEngine;

public class ZombieDeer : MovingCollidableObject
{
	
	public PlayerObject player;
	
	public bool bBuck = false;
	
	public AudioClip hitSound;
	
	void OnDestroy()
	{
		player = null;
		hitSound = null;
	}
	
	public override void Start()
	{
		base.Start();
		MoveTarget = new Vector3(transform.position.x-2000, transform.position.y, transform.position.z);
		
		if(Random.value > 0.5f)
		{
			bBuck = true;
		}
	}
	
	public override void OnTriggerEnter(Collider other)
	{
		if(other.GetComponent<PlayerCar>())
		{
			other.GetComponent<PlayerCar>().HitCar();
			GetComponent<Collider>().enabled = false;
			AudioManager.Instance.PlaySoundEffect(hitSound);
			
			if (transform.position.y > 0)
			{
				// Veers 800 units further from y=0 on its own side while moving 300 left.
				MoveTarget = new Vector3(transform.position.x-300, transform.position.y + 800, transform.position.z); 
			}
			else
			{
				MoveTarget = new Vector3(transform.position.x-300, transform.position.y - 800, transform.position.z); 
			}
			WalkSpeed = WalkSpeed/2.0f;
		}
	}
	
	public override void UpdateFacing(Vector3 Dir)
	{
		if (bBuck)
		{
			GetComponent<PackedSprite>().DoAnim("Buck");
		}
		else
		{
			GetComponent<PackedSprite>().DoAnim("Deer");
		}
		if(Dir.x > 0)
		{
			// Sets absolute angles, so facing depends only on the sign of Dir.x, and zero gives
			// the 180-degree turn.
			transform.eulerAngles = new Vector3(0, 0, 0);
		}
		else
		{
			transform.eulerAngles = new Vector3(0, 180, 0);
		}
	}
}
