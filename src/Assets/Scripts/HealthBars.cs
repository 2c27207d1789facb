/*
 * Draws the party and car status panel from the shared static Stats data: per-person health bars,
 * status and person icons, status text, a car health bar and a car status line. Start fills the
 * name label and then calls UpdateHealthDisplay. OnEnable and outside callers also call
 * UpdateHealthDisplay, which redraws every widget from the current Stats values. StartCarBlink
 * shows an overlay that reaches past the car bar, and StopCarBlink clears the flag that later
 * redraws read.
 */
using UnityEngine;

public class HealthBars : MonoBehaviour 
{
	public SpriteText spriteText;
	public PackedSprite[] healthBar;
	public PackedSprite[] healthBarBack;
	public PackedSprite[] statusIcon;
	public PackedSprite[] PersonIcon;
	public SpriteText[] StatusText;
	public PackedSprite carBar;
	public PackedSprite carBarBlink;
	public PackedSprite carBarBack;
	public SpriteText carStatus;
	
	/// <summary>
	/// Read by UpdateHealthDisplay to decide whether the blink overlay shows; set by StartCarBlink
	/// and cleared by StopCarBlink.
	/// </summary>
	public bool bCarBlink;
	/// <summary>
	/// Extra bar fraction, already divided by 100, added on top of the car health fraction for the
	/// blink overlay.
	/// </summary>
	public float blinkAmount;
	
	void OnDestroy()
	{
		spriteText = null;
		healthBar = null;
		healthBarBack = null;
		statusIcon = null;
		PersonIcon = null;
		StatusText = null;
		carBar = null;
		carBarBlink = null;
		carBarBack = null;
		carStatus = null;
	}
	
	void Start ()
	{
		GameManager.LogToPlayerPrefs("Health bars start");
		
		// Reads playerName on entries 0 to 4, so Stats.players must hold five non-null entries
		// before Start runs.
		GameManager.LogToPlayerPrefs("Health bars name 0 is " + Stats.players[0].playerName);
		GameManager.LogToPlayerPrefs("Health bars name 1 is " + Stats.players[1].playerName);
		GameManager.LogToPlayerPrefs("Health bars name 2 is " + Stats.players[2].playerName);
		GameManager.LogToPlayerPrefs("Health bars name 3 is " + Stats.players[3].playerName);
		GameManager.LogToPlayerPrefs("Health bars name 4 is " + Stats.players[4].playerName);
		
		// The tutorial label shows the first name, the car line and the second name; a panel with
		// a car bar shows the car line after the first name and then the other four; otherwise it
		// lists all five names, one per line.
		if (Stats.bTutorial)
		{
			if (spriteText != null)
			{
				spriteText.Text = Stats.players[0].playerName+"\nStation Wagon\n"+Stats.players[1].playerName;
			}
		}
		else if (carBar != null)
		{
			if (spriteText != null)
			{
				spriteText.Text = Stats.players[0].playerName+"\nStation Wagon\n"+Stats.players[1].playerName+"\n"+Stats.players[2].playerName+"\n"+Stats.players[3].playerName+"\n"+Stats.players[4].playerName;
			}
		}
		else 
		{
			if (spriteText != null)
			{
				spriteText.Text = Stats.players[0].playerName+"\n"+Stats.players[1].playerName+"\n"+Stats.players[2].playerName+"\n"+Stats.players[3].playerName+"\n"+Stats.players[4].playerName;
			}
		}
		UpdateHealthDisplay();
	}
	
	void OnEnable()
	{
		// Skips the redraw until the first party entry exists, since the redraw indexes into
		// Stats.players.
		if (Stats.players[0] != null)
			UpdateHealthDisplay();
	}
	
	public void UpdateHealthDisplay()
	{
		GameManager.LogToPlayerPrefs("Update health display");
		
		// Nothing is redrawn while the object is inactive.
		if (gameObject.active)
		{
			if (Stats.bTutorial)
			{
				// The tutorial uses only two people, so slots 2 to 4 are hidden; these arrays need
				// at least five entries here.
				for (int i = 2; i < 5; ++i)
				{
					healthBar[i].gameObject.SetActiveRecursively(false);
					healthBarBack[i].gameObject.SetActiveRecursively(false);
					statusIcon[i].gameObject.SetActiveRecursively(false);
					StatusText[i].gameObject.SetActiveRecursively(false);
				}
			}
			
			// health bar stuff
			GameManager.LogToPlayerPrefs("Health bars active");
			
			// Each loop indexes Stats.players by the widget index, so Stats.players must be at
			// least as long as each array; a null entry leaves its widgets unchanged.
			for (int i = 0; i < healthBar.Length; ++i)
			{
				if (Stats.players[i] != null)
				{
					if (Stats.players[i].condition == eCondition.Sick)
					{
						healthBar[i].PlayAnim(1);
					}
					else 
					{
						healthBar[i].PlayAnim(0);
					}
					// Health is on a 0 to 100 scale; for example, health 40 gives 0.4 and keeps 40
					// percent of the bar.
					healthBar[i].TruncateRight(Stats.players[i].health / 100.0f);
					// The backing hides only at exactly zero health.
					healthBarBack[i].gameObject.active = !(Stats.players[i].health == 0);
				}
			}
			
			for (int i = 0; i < statusIcon.Length; ++i)
			{
				if (Stats.players[i] != null)
				{
					// Dead takes priority over infected; otherwise infection alone picks the icon.
					if (Stats.players[i].condition == eCondition.Dead)
					{
						statusIcon[i].PlayAnim( "Dead" );
					}
					else if (Stats.players[i].infected)
					{
						statusIcon[i].PlayAnim( "Infected" );
					}
					else
					{
						statusIcon[i].PlayAnim( "Healthy" );
					}
				}
			}
			
			for (int i = 0; i < PersonIcon.Length; ++i)
			{
				if (Stats.players[i] != null)
				{
					if (Stats.players[i].condition == eCondition.Dead)
					{
						PersonIcon[i].PlayAnim( "Dead" );
					}
					else if (Stats.players[i].infected)
					{
						// A condition other than Healthy, Sick or PassedOut leaves the current
						// animation playing.
						switch (Stats.players[i].condition)
						{
							case eCondition.Healthy:
								PersonIcon[i].PlayAnim( "Infected" );
								break;
							case eCondition.Sick:
								PersonIcon[i].PlayAnim( "Sick Infected" );
								break;
							case eCondition.PassedOut:
								PersonIcon[i].PlayAnim( "Incapacitated Infected" );
								break;
							default:
							break;
						}
					}
					else 
					{
						switch (Stats.players[i].condition)
						{
							case eCondition.Healthy:
								PersonIcon[i].PlayAnim( "Healthy" );
								break;
							case eCondition.Sick:
								PersonIcon[i].PlayAnim( "Sick" );
								break;
							case eCondition.PassedOut:
								PersonIcon[i].PlayAnim( "Incapacitated" );
								break;
							default:
							break;
						}
					}
				}
			}

			for (int i = 0; i < StatusText.Length; ++i)
			{
				if (Stats.players[i] != null)
				{
					if (Stats.players[i].condition == eCondition.Dead)
					{
						StatusText[i].Text = "Gone";
					}
					else if (Stats.players[i].condition == eCondition.PassedOut)
					{
						StatusText[i].Text = "Incapped";
					}
					else
					{
						StatusText[i].Text = string.Empty;
					}
				}
			}
			
			if (carBar != null)
			{
				carBar.TruncateRight(Stats.CarHealth / 100.0f);
				if (gameObject.active) carBarBack.gameObject.active = !(Stats.CarHealth == 0);
			}
			
			if (carBarBlink != null)
			{
				if (bCarBlink == true)
				{
					carBarBlink.gameObject.active = true;
					
					carBarBlink.PlayAnim(0);
	
					// The overlay reaches past the car bar by blinkAmount; with CarHealth 50 and
					// blinkAmount 0.2 it spans 0.7.
					carBarBlink.TruncateRight(Stats.CarHealth / 100.0f + blinkAmount);
				}
				else 
				{
					carBarBlink.gameObject.active = false;
				}
			}
			
			if (carStatus != null)
			{
				// The checks run in priority order, so only the first problem shows: broken car,
				// then fuel, tire, battery, muffler.
				if (Stats.CarHealth == 0)
				{
					carStatus.Text = "Broken";
				}
				else if (Stats.Fuel == 0)
				{
					carStatus.Text = "No Fuel";
				}
				else if (!Stats.HasTire)
				{
					carStatus.Text = "Needs Tire";
				}
				else if (!Stats.HasBattery)
				{
					carStatus.Text = "No Battery";
				}
				else if (!Stats.HasMuffler)
				{
					carStatus.Text = "No Muffler";
				}
				else 
				{
					carStatus.Text = string.Empty;
				}
			}
		}
	}
	
	public void StartCarBlink(float value)
	{
		bCarBlink = true;
		// value is on the same 0 to 100 scale as car health; 20 becomes 0.2.
		blinkAmount = value / 100.0f;
		
		// Shows the overlay at once instead of waiting for the next UpdateHealthDisplay.
		carBarBlink.gameObject.active = true;
		
		carBarBlink.PlayAnim(0);
	
		carBarBlink.TruncateRight(Stats.CarHealth / 100.0f + blinkAmount);
	}
	
	public void StopCarBlink()
	{
		// Only clears the flag; the overlay stays visible until UpdateHealthDisplay next runs.
		bCarBlink = false;
	}
}
