/*
 * Walks an object each frame toward MoveTarget at WalkSpeed in the X/Y plane, with Z recomputed
 * through ComputeZDepthPosition, and picks a PackedSprite animation and horizontal flip from the
 * direction of travel. Update runs UpdateBasePosition first, which records the step's squared
 * length in LastFrameMovementSqMagnitude, then UpdateBaseAnimation, which reads that value to
 * decide whether to play or pause the sprite. On a trigger overlap, BaseHandleCollision pushes the
 * object away from the other collider until their bounds stop intersecting, then retargets
 * MoveTarget beyond that point and raises the collision flags. Subclasses override these virtual
 * steps to change movement, facing or collision.
 */
using UnityEngine;

public class MovingCollidableObject : CollidableObject
{
#region MovingCollidable Variables
	public enum FacingDirection
	{
		DIR_Up,
		DIR_UpRight,
		DIR_Right,
		DIR_DownRight,
		DIR_Down,
		DIR_DownLeft,
		DIR_Left,
		DIR_UpLeft
	}
	
	/// <summary>
	/// World units per second; used for the walk step and as the lower bound of the push step in
	/// BaseHandleCollision.
	/// </summary>
	public float WalkSpeed;
	
	/// <summary>
	/// Local-space point the object walks toward; a zero value at Start is replaced by the level's
	/// local offset.
	/// </summary>
	public Vector3 MoveTarget;
	
	public Vector3 ExposedTransformPosition;
	
	// The object is not only colliding with something now, it stays in collision until the object is given another directive
	protected bool bInCollision;
	
	// The object is almost finished colliding with something. You must be out of collision for one physics frame to reset this
	protected bool bCanLeaveCollision;
	
	/// <summary>
	/// Holds the bFaceLeft result of the previous UpdateFacing call (true after Start); the
	/// transform is turned 180 degrees about Y only when a new result differs from it.
	/// </summary>
	protected bool bFacingRight;
	
	/// <summary>
	/// Reset to zero at the start of every UpdateBasePosition, so a frame with no step makes
	/// UpdateBaseAnimation pause the sprite.
	/// </summary>
	protected float LastFrameMovementSqMagnitude;
	public Vector3 LastFrameMovement;
	
	public Vector3 LocalPositionDump;
	
	/// <summary>
	/// While set, OnTriggerEnter skips collision handling.
	/// </summary>
	public bool bDontUpdateThisFrame;
	
	public FacingDirection CurrentDirection;
	
	private int collisionDirection;
	// -----------------------------
#endregion
	
	virtual public void Start()
	{
		// A zero MoveTarget is replaced by the level offset before the first move.
		if( MoveTarget == new Vector3( 0.0f, 0.0f, 0.0f ) )
		{
			MoveTarget = LevelManager.GetLocalOffset();
		}
		
		bInCollision = false;
		bCanLeaveCollision = false;
		bFacingRight = true;
	}
	
	virtual public void OnTriggerEnter( Collider other )
	{
		if( bDontUpdateThisFrame )
			return;
		
		BaseHandleCollision( other );
	}
	
	/// <summary>
	/// Returns the unit XY direction toward MoveTarget scaled by WalkSpeed and deltaTime; for
	/// WalkSpeed 100, deltaTime 0.02 and a target straight right this is (2, 0, 0), and a target at
	/// the current position gives a zero step because Normalize leaves a too-short vector at zero.
	/// </summary>
	public Vector3 GetWalkDistanceForDelta()
	{
		Vector3 Dir = MoveTarget - GetLocalPosition();
		Dir.z = 0;
		Dir.Normalize();
		return new Vector3( Dir.x * Time.deltaTime * WalkSpeed, Dir.y * Time.deltaTime * WalkSpeed, 0 );
	}
	
	virtual public void BaseHandleCollision( Collider other )
	{
		// Pushes away from the other collider's centre; coincident centres fall back to pushing
		// right so Normalize has a non-zero vector.
		Vector3 Dir = transform.position - other.transform.position;
		Dir.z = 0;
		if( Dir == Vector3.zero )
			Dir = Vector3.right;
		Dir.Normalize();
		
		// a step of at least one unit, or a still object never leaves the overlap
		float Step = Mathf.Max( Time.deltaTime * WalkSpeed, 1.0f );
		
		Vector3 DesiredAddon = new Vector3(0,0,0);
		// Each pass moves one Step along Dir and adds it to DesiredAddon, so after the loop
		// DesiredAddon equals the total push.
		while( other.bounds.Intersects( GetComponent<Collider>().bounds ) )
		{
			Vector3 AdjustedWalkDistance = new Vector3( Dir.x * Step, Dir.y * Step, 0 );
			Vector3 DesiredPosition = AdjustedWalkDistance + GetLocalPosition();
			
			SetLocalPosition( ComputeZDepthPosition( DesiredPosition ) );
			
			DesiredAddon += AdjustedWalkDistance;
		}
		
		// The target is set the same distance again past the new position: three one-unit pushes
		// move the object 3 units and aim it 3 units further on.
		Vector3 NewPosition = DesiredAddon + GetLocalPosition();
		
		MoveTarget = ComputeZDepthPosition( NewPosition );
		
		// bInCollision is cleared by UpdateBasePosition once the target is within sqrt(10) units;
		// bCanLeaveCollision is not cleared here.
		bInCollision = true;
		bCanLeaveCollision = true;
		
		Debug.Log( "handling" );
	}
	
	virtual public void UpdateBasePosition()
	{
		LocalPositionDump = GetLocalPosition();
		
		// Stays zero unless the step below runs, which is how idle frames reach the pause branch
		// of UpdateBaseAnimation.
		LastFrameMovementSqMagnitude = 0.0f;
			
		// Move in the direction of the move target
		Vector3 Dir = MoveTarget - GetLocalPosition();
		
		// We ignore Z issues
		Dir.z = 0;
		
		// Leave collision once the move target is within some distance of us
		if( Dir.sqrMagnitude < 10 && bInCollision == true )
		{
			bInCollision = false;
		}
		
		// Velocity is cleared every frame so the rigidbody adds no motion of its own; position is
		// driven only through SetLocalPosition.
		rigidbody.velocity = Vector3.zero;
		
		
		// Targets within about 3.16 units count as reached, so the object stops short of
		// MoveTarget rather than jittering on it.
		if( Dir.sqrMagnitude > 10.0f )
		{
			// Delta!
			Vector3 Delta = GetWalkDistanceForDelta();
			
			// Current position
			Vector3 CurPos = GetLocalPosition();
			
			// Desired position
			Vector3 DesiredPos = new Vector3( CurPos.x + Delta.x, CurPos.y + Delta.y, 0.0f );
			
			// Throw Z into the mix
			DesiredPos = ComputeZDepthPosition( DesiredPos );
			
			// Includes any Z change from ComputeZDepthPosition, as does the squared magnitude
			// below.
			LastFrameMovement = DesiredPos - CurPos;
			
			// Update our stuff
			LastFrameMovementSqMagnitude = (DesiredPos - CurPos).sqrMagnitude;
			SetLocalPosition( DesiredPos );
		}
	}
	
	/// <summary>
	/// The sprite plays only when the last step's squared length exceeds 0.4 times deltaTime: at
	/// deltaTime 0.02 the threshold is 0.008, a step longer than about 0.09 units.
	/// </summary>
	virtual public void UpdateBaseAnimation()
	{
		if( LastFrameMovementSqMagnitude > (Time.deltaTime * 0.4f) )
		{
			ExposedTransformPosition = GetLocalPosition();
			
			// Animation
			Vector3 Dir = MoveTarget - GetLocalPosition();
			
			// UpdateFacing
			UpdateFacing( Dir );
			
			// Moving .... ensure our animation isn't paused
			if( !GetComponent<PackedSprite>().IsAnimating() )
			{
				GetComponent<PackedSprite>().UnpauseAnim();
			}
				
		} else {
			GetComponent<PackedSprite>().PauseAnim();
		}
	}
	
	/// <summary>
	/// Splits the normalized direction by the signs of x and y and by the size of x against 0.25
	/// and 0.75 into eight facings; left-hand facings reuse the right-hand clip names and rely on
	/// the 180-degree turn to mirror the sprite. For Dir (0.6, -0.8) x is positive, y negative, 0.6
	/// is not above 0.75 but is above 0.25, giving "DownRight".
	/// </summary>
	virtual public void UpdateFacing( Vector3 Dir )
	{
		// x2 is 0.25 and x3 is 0.75.
		float x1 = 0.25f;
		float x2 = 0.5f - x1;
		float x3 = 0.5f + x1;
		
		bool bFaceLeft = false;
		
		// Normalize
		Dir.Normalize();
		
		// A direction with x exactly zero falls into the left half.
		if( Dir.x > 0.0f )
		{
			bFaceLeft = false;
			if( Dir.y < 0.0f )
			{
				if( Dir.x > x3 )
				{
					GetComponent<PackedSprite>().DoAnim( "Right" );
					
					CurrentDirection = FacingDirection.DIR_Right;
				} else if( Dir.x > x2 ) {
					GetComponent<PackedSprite>().DoAnim( "DownRight" );
					
					CurrentDirection = FacingDirection.DIR_DownRight;
				} else {
					GetComponent<PackedSprite>().DoAnim( "Down" );
					
					// Up and Down set bFaceLeft on both halves, so vertical motion always uses one
					// orientation.
					bFaceLeft = true;
					
					CurrentDirection = FacingDirection.DIR_Down;
				}
			} else {
				if( Dir.x > x3 )
				{
					GetComponent<PackedSprite>().DoAnim( "Right" );
					
					CurrentDirection = FacingDirection.DIR_Right;
				} else if( Dir.x > x2 ) {
					GetComponent<PackedSprite>().DoAnim( "UpRight" );
					
					CurrentDirection = FacingDirection.DIR_UpRight;
				} else {
					GetComponent<PackedSprite>().DoAnim( "Up" );
					
					bFaceLeft = true;
					
					CurrentDirection = FacingDirection.DIR_Up;
				}
			}
		} else {
			bFaceLeft = true;
			if( Dir.y < 0.0f )
			{
				if( Dir.x < -x3 )
				{
					GetComponent<PackedSprite>().DoAnim( "Right" );
					
					CurrentDirection = FacingDirection.DIR_Left;
				} else if( Dir.x < -x2 ) {
					GetComponent<PackedSprite>().DoAnim( "DownRight" );
					
					CurrentDirection = FacingDirection.DIR_DownLeft;
				} else {
					GetComponent<PackedSprite>().DoAnim( "Down" );
					
					CurrentDirection = FacingDirection.DIR_Down;
				}
			} else {
				if( Dir.x < -x3 )
				{
					GetComponent<PackedSprite>().DoAnim( "Right" );
					
					CurrentDirection = FacingDirection.DIR_Left;
				} else if( Dir.x < -x2 ) {
					GetComponent<PackedSprite>().DoAnim( "UpRight" );
					
					CurrentDirection = FacingDirection.DIR_UpLeft;
				} else {
					GetComponent<PackedSprite>().DoAnim( "Up" );
					
					CurrentDirection = FacingDirection.DIR_Up;
				}
			}
		}
		
		// Rotate us to the appropriate direction..
		if( bFacingRight && !bFaceLeft )
		{
			transform.Rotate( 0.0f, 180.0f, 0.0f );
		} else if( !bFacingRight && bFaceLeft ) {
			transform.Rotate( 0.0f, 180.0f, 0.0f );
		}
		
		// Stored for the next call's comparison.
		bFacingRight = bFaceLeft;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Position is updated before animation because UpdateBaseAnimation reads the step length
		// recorded here.
		UpdateBasePosition();
		UpdateBaseAnimation();
	}
}
