/*
 * Drives a tutorial character that either walks to a spot beside the player or walks past a travel
 * goal. Once settled beside the player, it fires at living zombies every shootTiming seconds, but
 * only while the tutorial is in TUT_ScavengeEnd, and turns its sprite toward the last shot. In
 * goal mode it keeps re-aiming at the goal and destroys itself on touching the TravelGoal.
 */
using UnityEngine;

public class TutorialDude : MovingCollidableObject
{
	
	float lastShot = 0.0f;
	float shootTiming = 1.0f;
	
	Zombie lastTarget = null;
	
	public GameObject ProjectileType;
	
	public PlayerObject player;
	public TravelGoal goal;
	
	Vector2 Direction;
	
	bool bInPosition = false;
	
	void OnDestroy()
	{
		lastTarget = null;
		ProjectileType = null;
		player = null;
		goal = null;
	}
	
	public void SetGoal(PlayerObject inPlayer)
	{
		player = inPlayer;
		Vector3 target = player.transform.position;
		// Stands 220 units right of and 80 above the player. Only this mode ever settles into
		// shooting, since Update requires goal to be null.
		MoveTarget = new Vector3(target.x+220, target.y+80, target.z);
	}
	
	public void SetGoal(TravelGoal travelGoal)
	{
		goal = travelGoal;
		Vector3 target = travelGoal.transform.position;
		// The target lies one level width beyond the goal, so the walk continues until the
		// TravelGoal trigger destroys the object.
		MoveTarget = new Vector3(target.x + LevelManager.GetLevelWidth(), target.y, target.z);
	}
	
	public override void Start()
	{
		base.Start();
		this.transform.Rotate(0f, 180.0f, 0.0f);
	}
	
	public void FireAtZombie()
	{
		Zombie[] objects = (Zombie[])Object.FindSceneObjectsOfType(typeof(Zombie));
		
		//an exhaustive check for a new target
		Zombie target = null;
		// Keeps the first living zombie that differs from lastTarget. If none differs, target ends
		// as the last living zombie seen, which may be lastTarget again. If none are alive it
		// stays null.
		foreach(Zombie zomb in objects)
		{
			if(!zomb.bIsDead)
			{
				target = zomb;
				if(lastTarget != target)
				{
					break;
				}
				
			}
		}
		
		if(target == null)
		{
			return;
		}
	
		lastTarget = target;
		
		// Aims 30 units below the zombie's position.
		Vector3 targetPos = new Vector3(target.transform.position.x, target.transform.position.y - 30.0f, target.transform.position.z);
		Direction = new Vector2(targetPos.x - this.transform.position.x, targetPos.y - this.transform.position.y);
				
		Direction.Normalize();
		
		// Spawns 2 units lower on z than the shooter and under the same parent, then sends the
		// projectile along the normalized direction.
		GameObject proj = (GameObject)Instantiate(ProjectileType, new Vector3(transform.position.x, transform.position.y, transform.position.z - 2), Quaternion.identity);
		proj.transform.parent = transform.parent;
		proj.GetComponent<Projectile>().SetDirection(Direction);		
		lastShot = GameManager.GameTime;
	}
	
	public override void OnTriggerEnter(Collider other)
	{
		if (other.GetComponent<TravelGoal>())
		{
			Destroy (gameObject);
		}
		else
		{
			BaseHandleCollision(other);
		}
	}
	
	void Update()
	{
		if (bInPosition)
		{
			//this is cool so when we shoot at the zombie, say adios!
			if (lastShot + shootTiming < GameManager.GameTime && Stats.TutorialState == Stats.eTutorialState.TUT_ScavengeEnd)
			{
				FireAtZombie();
			}
			
			UpdateFacing(Direction);
		}
		else
		{
			// A squared distance under 10 means within about 3.16 units. The shot timer starts
			// here, so the first shot waits a full shootTiming.
			if ((MoveTarget - GetLocalPosition()).sqrMagnitude < 10.0f && goal == null)
			{
				bInPosition = true;
				lastShot = GameManager.GameTime;
			}
		}
		
		if(!bInCollision && goal != null)
		{
			Vector3 target = goal.transform.position;
			MoveTarget = new Vector3(target.x + LevelManager.GetLevelWidth(), target.y, target.z);
		}
		
		UpdateBasePosition();
		UpdateBaseAnimation();
	}
	
	public override void UpdateFacing(Vector3 Dir)
	{
		if (!bInPosition)
		{
			base.UpdateFacing(Dir);
		}
		else
		{
			// Thresholds compare Dir.x, normalized by FireAtZombie, picking five frames per
			// quadrant. Before the first shot Direction is zero, which lands in the Top Left
			// branch and plays Up.
			float angleMin = 0.28125f;
			float angleCard = 0.675f;
			float hAngle = 0.90625f;
			float hCard = 0.97f;
			bool bRight =false; //facing right
				
				if(Dir.x > 0.0f)
				{
					bRight = false;					
						
					if(Dir.y < 0.0f)
					{
						//Bottom Right
						if(Dir.x > hCard)
						{
							GetComponent<PackedSprite>().DoAnim("Right");
						}
						else if(Dir.x > hAngle)
						{
							GetComponent<PackedSprite>().DoAnim("RightAngle");
						}
						else if(Dir.x > angleCard)
						{
							GetComponent<PackedSprite>().DoAnim("DownRight");
						}
						else if(Dir.x > angleMin)
						{
							GetComponent<PackedSprite>().DoAnim("DownRightAngle");
						}
						else
						{
							GetComponent<PackedSprite>().DoAnim("Down");
						}
					}
					else
					{
						//Top Right
						if(Dir.x > hCard)
						{
							GetComponent<PackedSprite>().DoAnim("Right");
						}
						else if(Dir.x > hAngle)
						{
							GetComponent<PackedSprite>().DoAnim("UpRightAngle");
						}
						else if(Dir.x > angleCard)
						{
							GetComponent<PackedSprite>().DoAnim("UpRight");
						}
						else if(Dir.x > angleMin)
						{
							GetComponent<PackedSprite>().DoAnim("UpAngle");
						}
						else
						{
							GetComponent<PackedSprite>().DoAnim("Up");
						}
					}
				}
				else
				{
					// The negative-x side reuses the right-side animations and sets bRight to
					// mirror the object. For example, Dir (-0.8, -0.6) passes -0.675 but not
					// -0.90625, so it plays DownRight mirrored. Straight Up and Down clear bRight
					// again.
					bRight = true;
					
					if(Dir.y < 0.0f)
					{
						//Bottom Left
						if(Dir.x < -hCard)
						{
							GetComponent<PackedSprite>().DoAnim("Right");
						}
						else if(Dir.x < -hAngle)
						{
							GetComponent<PackedSprite>().DoAnim("RightAngle");
						}
						else if(Dir.x < -angleCard)
						{
							GetComponent<PackedSprite>().DoAnim("DownRight");
						}
						else if(Dir.x < -angleMin)
						{
							GetComponent<PackedSprite>().DoAnim("DownRightAngle");
						}
						else
						{
							GetComponent<PackedSprite>().DoAnim("Down");
							bRight = false;
						}
					}
					else
					{
						//Top Left
						if(Dir.x < -hCard)
						{
							GetComponent<PackedSprite>().DoAnim("Right");
						}
						else if(Dir.x < -hAngle)
						{
							GetComponent<PackedSprite>().DoAnim("UpRightAngle");
						}
						else if(Dir.x < -angleCard)
						{
							GetComponent<PackedSprite>().DoAnim("UpRight");
						}
						else if(Dir.x < -angleMin)
						{
							GetComponent<PackedSprite>().DoAnim("UpAngle");
						}
						else
						{
							GetComponent<PackedSprite>().DoAnim("Up");
							bRight = false;
						}
					}
				}
				
				// Rotates only when bFacingRight differs from bRight, so repeated calls never
				// stack flips.
				if(bFacingRight && !bRight)
				{
					transform.Rotate(0.0f, 180.0f, 0.0f);				
				}
				else if(!bFacingRight && bRight)
				{
					transform.Rotate(0.0f, 180.0f, 0.0f);						
				}
				
				bFacingRight = bRight;
		}
	}
}
