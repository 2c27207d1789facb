using UnityEngine;

/// <summary>
/// Collect.
/// Handles car collection mini game.
/// </summary>
public class Collect : MonoBehaviour
{
	// position
	public GameObject playerPos;
	
	public PackedSprite[] partyIcon;
	public PackedSprite guysInCar;
	public PackedSprite[] shotsFired;
	public UISlider health;
	public PackedSprite[] fuelPickups;
	public SpriteText gasText;
	
	public GameObject infoBar;
	
	private float shootTiming = 0;
	private float lastShot = 0;
	private int currentShot = 0;
	
	public int lives;
	
	public AudioClip shootSound;

	private void OnDestroy()
	{
		playerPos = null;
		partyIcon = null;
		guysInCar = null;
		shotsFired = null;
		health = null;
		fuelPickups = null;
		gasText = null;
		infoBar = null;
		shootSound = null;
	}
	
	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake()
	{
		// Adds one for each of players 0 to 4 who is Fine or Sick, on top of any value set in the
		// inspector.
		for(int i=0; i<5; i++)
		{
			if(Stats.players[i].condition == eCondition.Fine || Stats.players[i].condition == eCondition.Sick)
			{
				lives ++;
			}
		}
	}
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start()
	{
		// hide all of the pick ups
		fuelPickups[0].Hide(true);
		fuelPickups[1].Hide(true);
		
		shotsFired[0].DoAnim(0);
		shotsFired[1].DoAnim(0);
		shotsFired[2].DoAnim(0);
		shotsFired[3].DoAnim(0);
		
		UpdateDisplay();
	}
	
	/// <summary>
	/// Keeps the player from moving off.
	/// </summary>
	void Update()
	{
		// Zeroing velocity every frame stops physics from moving the car, while trigger contacts
		// still arrive.
		rigidbody.velocity = Vector3.zero;
	}
	
	/// <summary>
	/// If we hit another gameobject, check if it's a zombie
	/// if so, kill it and shoot.
	/// </summary>
	/// <param name='other'>
	/// Other.
	/// </param>
	public void OnTriggerEnter(Collider other)
	{
		if(other.GetComponent<Zombie>())
		{
			if(other.GetComponent<Zombie>().bIsDead == false)
			{
				if(CanFire())
				{					
					other.GetComponent<Zombie>().KillZombie();
					Fire ();
				}
			}
		}
		
	}
	
	
	/// <summary>
	/// Determines if we have enough party mebers left
	/// and if we've waited long enough
	/// before firing again.
	/// </summary>
	/// <returns>
	/// True if we can fire, false if not.
	/// </returns>
	public bool CanFire()
	{
		if(lives > 1)
		{
			// A shot is allowed once shootTiming seconds of game time have passed since the last
			// one.
			return (lastShot + shootTiming < GameManager.GameTime);
		}
		else
			return false;
	}
	
	/// <summary>
	/// Determines how fast the party member
	/// can fire again.
	/// </summary>
	public void CalcShootTime()
	{
		// More party members fire faster: 3 lives give 4 / 2 = 2 seconds between shots.
		shootTiming = 4f / (lives - 1);
		
	}
	
	/// <summary>
	/// Play the sounds and animations of firing your gun.
	/// </summary>
	public void Fire()
	{
		AudioManager.Instance.PlaySoundEffect(shootSound);
		
		lastShot = GameManager.GameTime;
		// Cycles over lives - 1 shot sprites, so 3 lives alternate 0 and 1; only indices 0 to 3
		// are set up in Start.
		currentShot ++;
		if(currentShot > lives-2)
			currentShot = 0;
		
		shotsFired[currentShot].DoAnim(1);
	}
	
	/// <summary>
	/// Updates the party and HUD display.
	/// </summary>
	public void UpdateDisplay()
	{
		// hide all the party icons
		foreach(PackedSprite ps in partyIcon)
		{
			ps.DoAnim(1);	
		}
		
		// shoe the party members
		for(int i=0; i < lives; i++)
		{
			partyIcon[i].DoAnim(0);
		}
		
		// show the guys we ahve in the car
		if(lives > 1)
			guysInCar.DoAnim(lives-2);
		else
			guysInCar.Hide(true);
		
		CalcShootTime();
	}
	
	
	
}
