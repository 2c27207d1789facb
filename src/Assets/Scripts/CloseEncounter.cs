using UnityEngine;

/// <summary>
/// Close encounter -- Handles input and shooting.
/// </summary>
public class CloseEncounter : MonoBehaviour
{
	public PackedSprite targetSprite;
	public GameObject bulletPrefab;
	protected GameObject bullet;
	
	public AudioClip cockSound;
	public AudioClip shootSound;
	public AudioClip killSound;

	public SpriteText ammoText;
	public UISlider reloading;

	public float reloadSpeed;
	protected float delay = -1;
	protected float finishTime = 3;
	
	public static bool CanShoot;
	
	public GunLine gunLine;
	protected Vector3 ShootDirection;
	
	// We accumulate multiple pulls in case the player does several small pulls instead of one large pull.
	protected Vector2 AccumulatedPullBack;
	
	// Threshold used to determine if we need to shoot (to differentiate between a click and a slingshot).
	public float PullBackThreshold;
	
	public bool bPullBack;
	
	public virtual void OnDestroy()
	{
		targetSprite = null;
		bulletPrefab = null;
		bullet = null;
		cockSound = null;
		shootSound = null;
		killSound = null;
		ammoText = null;
		reloading = null;
		gunLine = null;
	}
	
	/// <summary>
	/// Awake
	/// </summary>
	public virtual void Awake()
	{
		if(!string.IsNullOrEmpty(GameManager.convGoTo))
		{
			if(GameManager.convGoTo != "Done")
			{
				returnLevel = "PointOfInterest";
			}
			else
			{
				returnLevel = "Road";
			}
		}
		else
		{
			returnLevel = "Road";
		}
		
		if(CombatTraining.Instance.CheckCombatTechOn("Faster Reload"))
		{
			reloadSpeed *= 2.0f;
		}
		
		if(CombatTraining.Instance.CheckCombatTechOn("Faster Bullets"))
		{
			bulletSpeed *= 2.0f;
		}
	}
	
	/// <summary>
	/// On enable.
	/// </summary>
	public virtual void OnEnable()
	{
		reloading.gameObject.SetActiveRecursively(true);
		reloading.Value = 1;
		
		ammoText.Text = "Ammo: " + Stats.Ammo;
	}
	
	/// <summary>
	/// Do the gun shot.
	/// </summary>
	public virtual void DoShoot(Vector3 shootStart)
	{
		if(delay == -1)
		{
			// create the bullet
			bullet = (GameObject)GameObject.Instantiate(bulletPrefab, shootStart, Quaternion.identity);

			bullet.rigidbody.AddForce(new Vector3(ShootDirection.x * -bulletSpeed * 100, ShootDirection.y * -bulletSpeed * 100, 0));
			
			AudioManager.Instance.PlaySoundEffect(shootSound);
			
			delay = 0;
			
			// ammo goes down
			Stats.GiveResource(eResource.Ammo, -1);
			ammoText.Text = "Ammo: " + Stats.Ammo;
			
			// don't allow to shoot until reload is done
			reloading.Value = 0;
			CanShoot = false;
		}
	}
	
	protected bool didCockSound = false;
	
	/// <summary>
	/// Update.
	/// </summary>
	public virtual void Update()
	{
		UpdateReload();
		CheckHit();
		
		// if we can shoot
		if(delay == -1 && !bKilled)
		{
			if(Stats.Ammo > 0 || Stats.bTutorial || !string.IsNullOrEmpty(GameManager.convGoTo) || Stats.CurrentCombatTemplate.CombatType == LevelManager.CombatTypeOverride.Combat_Hostage)
			{
				TouchPhaseEnum TouchPhase;
				if (TouchManager.GetTouchPhase(0, out TouchPhase))
				{
					if (TouchPhase == TouchPhaseEnum.BEGAN)
					{
						bTouchPressed = true;
					}
					else if (bTouchPressed && TouchPhase == TouchPhaseEnum.MOVED)
					{
						// Use delta position instead of absolute position (so that the user can drag any where on the screen, instead of around the sprite).
						if(!didCockSound && cockSound != null)
						{
							AudioManager.Instance.PlaySoundEffect(cockSound);
							didCockSound = true;
						}
						
						Vector2 TouchDeltaPos;
						TouchManager.GetTouchDeltaPos(0, out TouchDeltaPos);
						AccumulatedPullBack += TouchDeltaPos * (bPullBack ? -1 : 1);
						gunLine.Aim(AccumulatedPullBack);
					}
					else if (bTouchPressed && TouchPhase == TouchPhaseEnum.ENDED)
					{
						bTouchPressed = false;
						
						// See if we've pulled back enough to trigger a shot.
						if (AccumulatedPullBack.sqrMagnitude > PullBackThreshold && CanShoot)
						{
							AccumulatedPullBack.Normalize();
							ShootDirection = AccumulatedPullBack;
							
							// make sure it shoots forward
							if(ShootDirection.x < 0.5f)
							{
								ShootDirection.x = 0.5f;
								
								if(ShootDirection.y < 0)
								{
									ShootDirection.y = -0.9f;
								}
								else
									ShootDirection.y = 0.9f;
							}
							
							Vector3 TargetPos = gunLine.Aim(ShootDirection);
							DoShoot(TargetPos);
						}
						else
							didCockSound = false;
						
						AccumulatedPullBack = Vector2.zero;
					}
				}
				
				// If all the fingers are removed, clear the pressed flag (safety to prevent weird behavior).
				if (TouchManager.touchCount == 0)
				{
					bTouchPressed = false;
				}
			}
		}
	}
	
	public float bulletSpeed = 0;
	public float soundDelay = .2f;
	public float animDelay = .45f;
	public float bulletDelay = 2;
	protected bool bHit = false;
	protected bool bKilled = false;
	public void CheckHit()
	{
		if(delay != -1)
		{
			delay += Time.deltaTime;
			
			if(!bKilled)
			{
				if(bHit)
				{
					HitTarget();
				}
				
				if(bullet != null)
				{
					if(bullet.transform.localPosition.x+9 <= -GameManager.ScreenWorldSize.x/2)
					{
						GameObject.Destroy(bullet);
						delay = -1;
						didCockSound = false;
					}
				}
			}
			if(delay > finishTime && bKilled)
			{
				delay = -1;
				
				Finish();
			}
		}
	}
	
	public virtual void HitTarget()
	{
		Debug.LogError("CloseEncounter.HitTarget() not being overritten");
	}
	
	protected string returnLevel;
	public virtual void Finish()
	{
		Stats.CurrentCombat = string.Empty;
		Stats.Save();
		
		GameManager.Transition(returnLevel);
	}
	
	private bool bTouchPressed = false;
	
	public virtual void HitSignal(CloseEncounterHitBox.eHitArea hitArea)
	{
		Debug.LogError("CloseEncounter.HitSignal() not being overritten"); 
	}
	
	public virtual void Bit()
	{
		Debug.LogError("CloseEncounter.Bit() not being overritten"); 
	}
	
	public void UpdateReload()
	{
		if(reloading.Value == 1)
		{
			reloading.gameObject.SetActiveRecursively(false);
			CanShoot = true;
		}
		else
		{
			reloading.gameObject.SetActiveRecursively(true);
			reloading.Value += reloadSpeed * Time.deltaTime;
		}
	}
}
