using UnityEngine;

// The bear of the scavenging fights: it chases the player and kills on contact. A shot on its hitbox only slows it for a while.
public class Bear : MovingCollidableObject
{
	public float SlowTime = 2.0f;
	public float SlowFactor = 0.5f;
	
	private float baseSpeed;
	private float slowEnd;
	
	public override void Start()
	{
		base.Start();
		baseSpeed = WalkSpeed;
	}
	
	public void SlowBear()
	{
		WalkSpeed = baseSpeed * SlowFactor;
		slowEnd = Time.time + SlowTime;
	}
	
	public override void OnTriggerEnter(Collider other)
	{
		if(other.GetComponent<Player>())
		{
			other.GetComponent<Player>().KillPlayer();
		}
		else if(other.GetComponent<Obstacle>())
		{
			BaseHandleCollision(other);
		}
	}
	
	void Update()
	{
		if(Time.time >= slowEnd)
			WalkSpeed = baseSpeed;
		
		if(!bInCollision)
			MoveTarget = LevelManager.GetPlayerPosition();
		
		UpdateBasePosition();
		UpdateBaseAnimation();
	}
}
