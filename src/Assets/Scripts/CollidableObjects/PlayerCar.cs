/*
 * Vehicle player that moves only vertically. Awake points moveButton at this script, and triggers
 * are ignored. The overridden UpdateBaseAnimation sets the sprite's first animation and, without
 * mouse-only input, shifts MoveTarget by 250 units per second on the vertical axis before
 * SetMoveGoal clamps it. HitCar takes 15 car health per call and ends the game as a loss at zero.
 */
using UnityEngine;

public class PlayerCar : PlayerObject
{
	public UIButton moveButton;
	
	public int yTop = 120;
	public int yBottom = -350;
	
	void OnDestroy()
	{
		moveButton = null;
	}
	
	void Awake()
	{
		moveButton.scriptWithMethodToInvoke = this;
	}
	
	// Use this for initialization
	override public void Start()
	{
		bInCollision = false;
		bCanLeaveCollision = false;
		bFacingRight = true;
	}
	
	/// <summary>
	/// Ends the game as a loss without the base class's achievement increment.
	/// </summary>
	override public void KillPlayer()
	{
		Debug.Log( "Combat over! Player lost!" );
		
		// Game Over
		LevelManager.GameOver( false );
	}
	
	// Connected to collision
	public void HitCar()
	{
		// Floored at zero: health 20 becomes 5, then 0 on the next hit, which triggers KillPlayer.
		Stats.CarHealth = Mathf.Max( 0, Stats.CarHealth - 15 );
		
		if( Stats.CarHealth == 0 )
		{
			KillPlayer();
		}
	}
	
	override public void OnTriggerEnter( Collider other )
	{
		// All trigger contacts are ignored.
		return;
	}
	
	// if VehicleMode, updatebasePosition gone
	override public void UpdateBaseAnimation()
	{
		ExposedTransformPosition = GetLocalPosition();
		
		// Animation
		Vector3 Dir = MoveTarget - GetLocalPosition();
		
		// UpdateFacing
		UpdateFacing( Dir );
		
		if( !Stats.MouseOnly )
		{
			float MoveVert = 0.0f;
			
			if( Input.GetAxis( "Vertical" ) > 0.0f )
				MoveVert = 1.0f;
			else if( Input.GetAxis( "Vertical" ) < 0.0f )
				MoveVert = -1.0f;
			
			MoveVert *= 250 * Time.deltaTime;
			
			Debug.Log("Moving it " + MoveVert);
			
			MoveTarget = new Vector3( MoveTarget.x, MoveTarget.y + MoveVert, MoveTarget.z );
			SetMoveGoal();
		}
	}
	
	override public void UpdateFacing( Vector3 Dir )
	{
		// Default Climb!
		GetComponent<PackedSprite>().DoAnim(0);
		
		return;
	}
	
	public void SetMoveGoal()
	{
		if(Stats.MouseOnly)
		{
			// In mouse-only mode the cursor's world point is used as the target before clamping.
			MoveTarget = Camera.main.ScreenToWorldPoint( Input.mousePosition );
		}

		// Clamps Y between yBottom + 20 and yTop + 80, -330 to 200 with the defaults; X and Z stay
		// at the current position.
		float newY = Mathf.Min(Mathf.Max(MoveTarget.y,yBottom+20), yTop + 80);
		
		MoveTarget = new Vector3(
			transform.localPosition.x,
			newY,
			transform.localPosition.z );
	}
}
