/*
 * Fills a supplies panel each time it is enabled: a 12-hour clock reading and a zombie-activity
 * band taken from Stats.Time, then one line per resource count. Scavenge is the action hook: it
 * adds food, advances time, starts a scavenge combat and resets one skull's progress.
 */
using UnityEngine;

public class SuppliesPanel : MonoBehaviour {
	
	public GameObject menuPanel;
	public SpriteText numText;
	public SpriteText timeText;
	public SpriteText zombieActivityText;
	public GameObject combatTrainingButton;
	

	void OnDestroy()
	{
		menuPanel = null;
		numText = null;
		timeText = null;
		zombieActivityText = null;
	}
	
	void OnEnable()
	{
		// Without the expansion the combat training button is turned off, and nothing here turns
		// it back on.
		if(!Stats.bOwnsEndlessExpansion)
			combatTrainingButton.SetActiveRecursively(false);
		
		if(timeText != null)
		{
			bool isAM = true;
			int time = Stats.Time;
			// Converts the hour to 12-hour form, so 0 becomes 12 a.m., 12 stays 12 p.m. and 15
			// becomes 3 p.m.
			if(time >= 12)
			{
				time -= 12;
				isAM = false;
			}
			if(time == 0)
				time = 12;
			if(isAM)
				timeText.Text = "Time: " + time + " a.m.";
			else
				timeText.Text = "Time: " + time + " p.m.";
		}
		
		//Zombie Activity
		if(zombieActivityText != null)
		{
			if(Stats.Time <= 2 || Stats.Time >= 22)//10PM-2AM
				zombieActivityText.Text = "Zombie Activity: Deadly";
			else if((Stats.Time >= 3 && Stats.Time <= 6)||(Stats.Time >= 18 && Stats.Time <= 21))//3AM-6AM, 6PM-9PM
				zombieActivityText.Text = "Zombie Activity: High";
			else if((Stats.Time >= 7 && Stats.Time <= 9)||(Stats.Time >= 15 && Stats.Time <= 17))//7AM-9AM, 3PM-5PM
				zombieActivityText.Text = "Zombie Activity: Medium";
			else//10AM-2PM
				zombieActivityText.Text = "Zombie Activity: Low";
		}
		
		// Nine lines in fixed order, fuel to money, each preceded by a color: the dark tint when
		// that count is zero and white otherwise, so empty supplies stand out.
		numText.Text = 
			((Stats.Fuel==0)? new Color(126f/255f, 57f/255f, 82f/255f) : Color.white) + Stats.Fuel.ToString() + "\n" + 
			((Stats.Scrap==0)? new Color(126f/255f, 57f/255f, 82f/255f) : Color.white) + Stats.Scrap.ToString() + "\n" + 
			((Stats.Food==0)? new Color(126f/255f, 57f/255f, 82f/255f) : Color.white) + Stats.Food.ToString() + "\n" +
			((Stats.Medkit==0)? new Color(126f/255f, 57f/255f, 82f/255f) : Color.white) + Stats.Medkit.ToString() + "\n" + 
			((Stats.Ammo==0)? new Color(126f/255f, 57f/255f, 82f/255f) : Color.white) + Stats.Ammo.ToString() + "\n" +
			((Stats.Tire==0)? new Color(126f/255f, 57f/255f, 82f/255f) : Color.white) + Stats.Tire.ToString() + "\n" +
			((Stats.Battery==0)? new Color(126f/255f, 57f/255f, 82f/255f) : Color.white) + Stats.Battery.ToString() + "\n" +
			((Stats.Muffler==0)? new Color(126f/255f, 57f/255f, 82f/255f) : Color.white) + Stats.Muffler.ToString() + "\n" +
			((Stats.Money==0)? new Color(126f/255f, 57f/255f, 82f/255f) : Color.white) + Stats.Money.ToString();
	}
	
	
	public void Scavenge()
	{
		// Food and time change first, and only then is the combat launched with the scavenge
		// template.
		Stats.IncrementFood();
		Stats.IncrementTime();
		
		Stats.LaunchCombat(Stats.CombatTemplate.ScavengeTemplate(40f, 
			4, 6, 16//EnemyCount, MinDamage, MaxDamage
			,
			.2f,.2f,.05f//InfectChance, ToxicChance, OverwhelmedChance
			,
			5f, 35f//MinCarDamage, MaxCarDamage
			,
			.05f, 5f, 35f//MinDieChance, MinKillHealth, MaxKillHealth
			,
			1f, Stats.LocationType.LOC_NoOverride, "ScavengeTemplate"
			));
		
		SkullInfo.Instance.ResetProgress(eSkull.Travel_No_Scavenge);
	}
}
