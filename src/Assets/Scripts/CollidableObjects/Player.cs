/*
 * Player walker driven by mouse, axis and touch input. Awake scales WalkSpeed and
 * PullBackThreshold from combat techs. In Control_Full, Update moves through UpdateBasePosition,
 * applies wall and playspace corrections, then reads input. A touch drag accumulates into
 * AccumulatedPullBack; once past the threshold the player stops, shows aim dots and faces the aim,
 * and on release FireProjectile spawns a Projectile in that direction. Trigger contacts decide
 * death, obstacle push-back and reaching the travel goal.
 */
using UnityEngine;

public class Player : PlayerObject
{
#region Player Variables
	
	/// <summary>
	/// Sum of touch deltas since the touch began, sign-inverted when bPullBack is set; reset to
	/// zero on release.
	/// </summary>
	public Vector2 AccumulatedPullBack;
	
	public GameObject ProjectileType;
	
	/// <summary>
	/// Compared against the squared length of AccumulatedPullBack after being doubled in Awake: an
	/// inspector value of 400 becomes 800, so a drag of about 28.3 units is needed.
	/// </summary>
	public float PullBackThreshold;
	public GameObject dots;
	/// <summary>
	/// UpdateDots positions the first three elements.
	/// </summary>
	public GameObject[] dot;
	
	/// <summary>
	/// Touch position at BEGAN, used for facing when bUseAccum is off.
	/// </summary>
	protected Vector2 StartPullBack;
	
	private bool bTouchPressed;
	
	/// <summary>
	/// When set, each shot uses ammo only when Random.value exceeds 0.1, about nine shots in ten.
	/// </summary>
	private bool bActionHero;
	
	public AudioClip emptySound;
#endregion
	
	void OnDestroy()
	{
		ProjectileType = null;
		dots = null;
		dot = null;
		emptySound = null;
	}
	
	void Awake()
	{
		if(CombatTraining.Instance.CheckCombatTechOn("Faster Movement") )
		{
			// Five percent faster walking.
			WalkSpeed *= 1.05f;
		}
		
		if(CombatTraining.Instance.CheckCombatTechOn("Action Hero"))
		{
			bActionHero = true;
		}
		
		// Doubled on each Awake call.
		PullBackThreshold *= 2.0f;
	}
	
	override public void Start()
	{
		// base.Start is not called, so bInCollision and bFacingRight keep their field defaults of
		// false.
		bDontUpdateThisFrame = false;
		
		AccumulatedPullBack = new Vector2();
		
		// Starting with the target at the current position keeps the player still until input
		// arrives.
		MoveTarget	= GetLocalPosition();
		
		dots.SetActiveRecursively(false);
	}
	
	override public void OnTriggerEnter( Collider other )
	{
		// Dead zombies are ignored; a live one kills the player unless godMode is set, in which
		// case the zombie dies.
		if( other.GetComponent<Zombie>() && !other.GetComponent<Zombie>().bIsDead )
		{
			if( godMode )
			{
				other.GetComponent<Zombie>().KillZombie();
			} else {
				KillPlayer();
			}
		}
		
		// Only obstacles push the player back; other trigger types do not.
		if( other.GetComponent<Obstacle>() )
		{
			BaseHandleCollision( other );
		}
		
		if( other.GetComponent<TravelGoal>() )
		{
			// In this tutorial state, reaching the goal sets up fixed ferry stats, swaps the name
			// of player slot 1, kills slots 2 to 4, saves, and returns to the title instead of
			// ending the level.
			if(Stats.TutorialState == Stats.eTutorialState.TUT_FerryIntro2)
			{
				Stats.TutorialState = Stats.eTutorialState.TUT_FerryStart;
				Stats.Food = 60;
				Stats.Fuel = 0.75f;
				Stats.Pace = ePace.Normal;
				Stats.Rations = eRation.Medium;
				Stats.Distance = -Stats.PaceSpeed() * 3;
				Stats.StoredTutorialPlayerName = Stats.players[1].playerName;
				Stats.players[1].playerName = "Clements";
				Stats.players[2].Kill();
				Stats.players[3].Kill();
				Stats.players[4].Kill();
				Stats.CurrentCombat = string.Empty;
				
				Stats.Save();
				
				GetComponent<PackedSprite>().Hide(true);
				GameManager.Transition( "Title" );
			} else {
				// Outside that tutorial state, reaching the goal ends the level as a win.
				LevelManager.GameOver( true );
			}
		}
	}
	
	public void FireProjectile( Vector2 Direction )
	{
		// The tutorial allows firing with no ammo; LevelManager.CanShoot must also allow it,
		// otherwise only the empty sound plays.
		if( (Stats.Ammo > 0 || Stats.bTutorial) && LevelManager.CanShoot )
		{
			GameObject NewProjectile = (GameObject)GameObject.Instantiate( ProjectileType, transform.position, Quaternion.identity );
			
			// Parented beside the player so the projectile shares the level's local space.
			NewProjectile.transform.parent = transform.parent;
			
			NewProjectile.GetComponent<Projectile>().SetDirection( Direction );
			
			if(bActionHero){
				if(Random.value > 0.1f){
					Stats.Ammo--;
				}
			}else{
				Stats.Ammo--;
			}
			// Clamped so the count never stays below zero.
			Stats.Ammo = Mathf.Max(Stats.Ammo, 0);	// a tutorial shot, fired with none, takes none
			LevelManager.Fired();
		}
		else
		{
			AudioManager.Instance.PlaySoundEffect(emptySound);
		}
		// Aim dots are hidden whether or not a shot was fired.
		dots.SetActiveRecursively(false);
	}
	
	void Update()
	{
		if( controlMode == ControlMode.Control_Full )
		{
			Vector3 OldLocalPosition = GetLocalPosition();
			Vector3 OldLastFrameMovement = LastFrameMovement;
			
	
			// The flag is cleared in both branches, so this handling lasts one frame.
			if( bDontUpdateThisFrame )
			{
				// Try to update and see if we break free
				UpdateBasePosition();
				
				// We only stay in this state if we're still wrapping a wall
				if( ( LastFrameMovement.x > 0.0f && MoveTarget.x < transform.localPosition.x ) ||
					( LastFrameMovement.x < 0.0f && MoveTarget.x > transform.localPosition.x ) ||
					( (LastFrameMovement.x < 0) != (OldLastFrameMovement.x < 0) ) )
				{
					bDontUpdateThisFrame = false;
				} else {
					// Reverts only X, keeping the vertical part of this frame's step and its Z.
					SetLocalPosition( new Vector3( OldLocalPosition.x, GetLocalPosition().y, GetLocalPosition().z ) );
					bDontUpdateThisFrame = false;
				}
			} else {
				UpdateBasePosition();
			}
			
			// No control outside playspace
			if( IsPositionOutsidePlayspace( transform.localPosition ) )
			{
				transform.localPosition = OldLocalPosition;
				
				MoveTarget = OldLocalPosition;
			}
			
			// While targeting, the target is pinned so the player does not walk.
			if(GameManager.Targeting)
				MoveTarget = transform.localPosition;
			
		}
		
		// An idle shootout player replays Crouch every frame.
		if( AccumulatedPullBack.sqrMagnitude == 0.0f && (controlMode == ControlMode.Control_Shootout) ) 
		{
			GetComponent<PackedSprite>().DoAnim( "Crouch" );
		}
		
		// Handle input
		if( controlMode == ControlMode.Control_Full )
			UpdateBaseAnimation();
		
		
		bool bDiscount = false;
		
		// A mouse-only click moves the target to the clicked world point in level space; it is
		// ignored while in collision, and bDiscount marks the input as used this frame.
		if( Input.GetButtonDown( "Fire1" ) && !bInCollision && Stats.MouseOnly )
		{
			Vector3 RetPoint = Camera.main.ScreenToWorldPoint( Input.mousePosition );
			
			// Get it and scratch it
			MoveTarget = RetPoint - LevelManager.GetLocalOffset();
			
			bDiscount = true;
		}
		
		// Set true every frame, so the block below depends only on GameManager.Targeting.
		LevelManager.bHasReleasedAfterInstructions = true;
		
		// Only process touch stuff if not targeting
		if( !GameManager.Targeting && LevelManager.bHasReleasedAfterInstructions )
		{
			if( !Stats.MouseOnly )
			{
				// Only the sign of each axis is used; the target is projected 25000 times
				// deltaTime ahead, 500 units at deltaTime 0.02, far beyond the stop radius, so
				// walking continues at WalkSpeed.
				float MoveVert = Input.GetAxis( "Vertical" );
				
				if( MoveVert != 0 || Input.GetAxis( "Horizontal" ) != 0 )
				{
					float driftY = 0;
					if( Input.GetAxis( "Vertical" ) > 0 ){
						driftY = 1;
					}
					else if( Input.GetAxis( "Vertical" ) < 0 ){
						driftY = -1;
					}
					float driftX = 0;
					if( Input.GetAxis( "Horizontal" ) > 0 ){
						driftX = 1;
					}
					else if( Input.GetAxis( "Horizontal" ) < 0 ){
						driftX = -1;
					}
					
					driftX *= 25000 * Time.deltaTime;
					driftY *= 25000 * Time.deltaTime;
					
					MoveTarget = transform.localPosition + new Vector3(driftX,driftY,0);
					
					bDiscount = true;
				}
				else
				{
					// With no axis input the target is pinned to the current position, stopping
					// keyboard movement at once.
					MoveTarget = transform.localPosition;
				}
			}
			
			
			// All Touch:
			TouchPhaseEnum TouchPhase = new TouchPhaseEnum();
			
			// Only the first touch is tracked.
			if( TouchManager.GetTouchPhase( 0, out TouchPhase ) )
			{
				// Touch began
				if( TouchPhase == TouchPhaseEnum.BEGAN )
				{
					// Grab touch must have position
					Vector2 StartLocation;
					
					TouchManager.GetTouchPos( 0, out StartLocation );
						
					StartPullBack = StartLocation;
					
					bTouchPressed = true;
				}
				// Touch moving
				else if( bTouchPressed == true && TouchPhase == TouchPhaseEnum.MOVED )
				{
					Vector2 TouchPosDelta;
					TouchManager.GetTouchDeltaPos( 0, out TouchPosDelta );
					
					// Pull back
					AccumulatedPullBack += TouchPosDelta * (bPullBack ? -1.0f : 1.0f);
				}
				// Touch ends
				else if( bTouchPressed == true && TouchPhase == TouchPhaseEnum.ENDED )
				{
					bTouchPressed = false;
					// Release ends aiming whether or not a shot follows.
					bAiming = false;
					
					// Fire in the direction of our accumulated pullback and reset AccumulatePullBack to 0
					if( AccumulatedPullBack.sqrMagnitude > PullBackThreshold )
					{
						AccumulatedPullBack.Normalize();	
							
						FireProjectile( AccumulatedPullBack );
					}
					else if( bDiscount == false && (controlMode == ControlMode.Control_Full) && Stats.MouseOnly )
					{
						Vector2 TouchPos = new Vector2();
						TouchManager.GetTouchPos( 0, out TouchPos );
						Vector3 RetPoint = Camera.main.ScreenToWorldPoint( new Vector3( TouchPos.x, TouchPos.y, 0 ) );
	
						// Get it and scratch it
						MoveTarget = RetPoint - LevelManager.GetLocalOffset();
						
						bDiscount = true;
					}
					
					if( controlMode == ControlMode.Control_Shootout )
					{
						GetComponent<PackedSprite>().DoAnim( "Crouch" );
					}
					
					// Cleared after every release so the next drag starts from zero.
					AccumulatedPullBack = new Vector2();
				}
			}
			
			// I'm entirely sure that touch moved/ended and count == 0 is a possibility
			if( TouchManager.touchCount == 0 )
			{
				// Clears the pressed state when no touches remain, so MOVED and ENDED phases
				// without a tracked BEGAN are ignored.
				bTouchPressed = false;
			}
			
			
			if( AccumulatedPullBack.sqrMagnitude > PullBackThreshold )
			{
				// While the drag is past the threshold the player stands still; pinning the target
				// also makes UpdateFacing below use the aiming clips.
				MoveTarget = transform.localPosition;
				
				// Dots are shown once per aim, below difficulty 3, before bAiming is set.
				if(!bAiming && Stats.Difficulty < 3)
					dots.SetActiveRecursively(true);
					
				if( bUseAccum )
				{
					UpdateFacing( AccumulatedPullBack );
				} else {
					Vector2 CurrentPos;
					
					TouchManager.GetTouchPos( 0, out CurrentPos );
					
					// Without accumulation, facing comes from the start-to-current touch vector,
					// reversed when bPullBack is set.
					if( bPullBack )
					{
						UpdateFacing( StartPullBack - CurrentPos );
					} else {
						UpdateFacing( CurrentPos - StartPullBack );
					}
				}
				bAiming = true;
				
			}

		}
		
	}
	
	// SpriteVersion for targeting
	override public void UpdateFacing( Vector3 Dir )
	{
		// While walking, the base eight-way facing applies; while standing, the normalized aim is
		// sorted by x against 0.97, 0.90625, 0.675 and 0.28125 into five clips per half, mirrored
		// for the left. For Dir (0.8, 0.6), x is positive, y is not negative, and 0.8 lies between
		// 0.675 and 0.90625, giving "UpRight". CurrentDirection is not updated in this branch.
		if( MoveTarget != transform.localPosition )
		{
			base.UpdateFacing( Dir );
		} else {
			float angleMin = 0.28125f;
			float angleCard = 0.675f;
			float hAngle = 0.90625f;
			float hCard = 0.97f;
			
			bool bFaceLeft = false;
			
			// Normalize
			Dir.Normalize();
			
			if( Dir.x > 0.0f )
			{
				bFaceLeft = false;
				if( Dir.y < 0.0f )
				{
					if( Dir.x > hCard )
					{
						GetComponent<PackedSprite>().DoAnim( "Right" );
					} else if( Dir.x > hAngle ) {
						GetComponent<PackedSprite>().DoAnim( "RightAngle" );
					} else if( Dir.x > angleCard ) {
						GetComponent<PackedSprite>().DoAnim( "DownRight" );
					} else if( Dir.x > angleMin ) {
						GetComponent<PackedSprite>().DoAnim( "DownRightAngle" );
					} else {
						GetComponent<PackedSprite>().DoAnim( "Down" );
					}
				} else {
					if( Dir.x > hCard )
					{
						GetComponent<PackedSprite>().DoAnim( "Right" );
					} else if( Dir.x > hAngle ) {
						GetComponent<PackedSprite>().DoAnim( "UpRightAngle" );
					} else if( Dir.x > angleCard ) {
						GetComponent<PackedSprite>().DoAnim( "UpRight" );
					} else if( Dir.x > angleMin ) {
						GetComponent<PackedSprite>().DoAnim( "UpAngle" );
					} else {
						GetComponent<PackedSprite>().DoAnim( "Up" );
					}
				}
			} else {
				// Unlike the base method, straight up or down on the left half clears bFaceLeft
				// below.
				bFaceLeft = true;
				if( Dir.y < 0.0f )
				{
					if( Dir.x < -hCard )
					{
						GetComponent<PackedSprite>().DoAnim( "Right" );
					} else if( Dir.x < -hAngle ) {
						GetComponent<PackedSprite>().DoAnim( "RightAngle" );
					} else if( Dir.x < -angleCard ) {
						GetComponent<PackedSprite>().DoAnim( "DownRight" );
					} else if( Dir.x < -angleMin ) {
						GetComponent<PackedSprite>().DoAnim( "DownRightAngle" );
					} else {
						GetComponent<PackedSprite>().DoAnim( "Down" );
						
						// we angled it down then angled it up
						bFaceLeft = false;
					}
				} else {
					if( Dir.x < -hCard )
					{
						GetComponent<PackedSprite>().DoAnim( "Right" );
					} else if( Dir.x < -hAngle ) {
						GetComponent<PackedSprite>().DoAnim( "UpRightAngle" );
					} else if( Dir.x < -angleCard ) {
						GetComponent<PackedSprite>().DoAnim( "UpRight" );
					} else if( Dir.x < -angleMin ) {
						GetComponent<PackedSprite>().DoAnim( "UpAngle" );
					} else {
						GetComponent<PackedSprite>().DoAnim( "Up" );
						
						// we angled it up from down
						bFaceLeft = false;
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
			
			bFacingRight = bFaceLeft;
			
			// The aim dots track the same normalized direction.
			if(Stats.Difficulty < 3)
				UpdateDots(Dir);
			
			
			// Outside full control the aim clip is held on its current frame.
			if( controlMode != ControlMode.Control_Full )
			{
				GetComponent<PackedSprite>().PauseAnim();
			}
		}
	}
	
	public void UpdateDots( Vector3 Dir )
	{
		// Resetting rotation keeps the dots from being mirrored with the player's Y turns; Z is
		// forced to -80.
		dots.transform.rotation = Quaternion.identity;
		dots.transform.position = new Vector3(dots.transform.position.x,dots.transform.position.y,-80);
		// Places dot[0] to dot[2] at 64, 96 and 128 units along Dir, so dot needs at least three
		// elements.
		for( int i = 0; i < 3; i++ )
		{
			dot[i].transform.localPosition = new Vector3( Dir.x * (32 * (i + 2)), Dir.y * (32 * (i + 2)), 0.0f );
		}
	}
}
