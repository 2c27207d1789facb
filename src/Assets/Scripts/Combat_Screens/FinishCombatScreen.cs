/*
 * Shows the end-of-combat result screen, settles what the party gains or loses, plays a win or
 * lose sound and chooses the scene that Finish later loads. Awake sets the default return scene
 * from the conversation state and raises the food carry limit when the carry tech is on. Each Win*
 * or Lose* method turns on one result screen and then calls Win or Lose. Some of them then
 * override returnLevel: WinFinale sets it after Win, and Lose itself resets it to Road when a
 * conversation was active. Both scavenge outcomes write resources through Stats and save at once,
 * and Finish must be called afterwards to leave the scene.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class FinishCombatScreen: MonoBehaviour
{
	
	public string returnLevel;
	public LevelManager.ScavengedItems Scavenged;
	public GameObject loseTutorialScreen;
	public GameObject scavengeWinScreen;
	public SpriteText scavengeWinText;
	public GameObject scavengeLoseScreen;
	public SpriteText scavengeLoseText;
	public GameObject shootoutWinScreen;
	public GameObject shootoutLoseScreen;
	public GameObject defendPositionWinScreen;
	public GameObject defendPositionLoseScreen;
	public GameObject defendCarLoseScreen;
	public GameObject deerLoseScreen;
	public GameObject travelWinScreen;
	public GameObject finaleWinScreen;
	public GameObject chaseLoseScreen;
	public SpriteText chaseLoseText;
	/// <summary>
	/// Food carry limit in ounces. It starts at 250 and Awake raises it to 350 when the carry tech
	/// is on. Scavenge results never give more food than this.
	/// </summary>
	private int max = 250;
	/// <summary>
	/// Filled by LoseChase with the stolen resource types; CheckDuplicates rewrites entries in
	/// place.
	/// </summary>
	private List<eResource> resources;
	/// <summary>
	/// Negative amounts, kept parallel to resources by index.
	/// </summary>
	private List<int> amounts;
	public AudioClip winSound;
	public AudioClip loseSound;

	/// <summary>
	/// Drops references to scene objects and clips when this component is destroyed.
	/// </summary>
	void OnDestroy()
	{
		loseTutorialScreen = null;
		scavengeWinScreen = null;
		scavengeWinText = null;
		scavengeLoseScreen = null;
		scavengeLoseText = null;
		shootoutWinScreen = null;
		shootoutLoseScreen = null;
		defendPositionWinScreen = null;
		defendPositionLoseScreen = null;
		defendCarLoseScreen = null;
		deerLoseScreen = null;
		travelWinScreen = null;
		finaleWinScreen = null;
		chaseLoseScreen = null;
		chaseLoseText = null;
		winSound = null;
		loseSound = null;
	}

	void Awake()
	{
		
		// A conversation target other than "Done" returns to the point of interest. "Done", null
		// or empty return to the road.
		if(!string.IsNullOrEmpty(GameManager.convGoTo))
		{
			if(GameManager.convGoTo != "Done")
				returnLevel = "PointOfInterest";
			else
				returnLevel = "Road";

		}
		else
			returnLevel = "Road";

		// 250 + 100 gives a 350 oz limit for this combat.
		if(CombatTraining.Instance.CheckCombatTechOn("Carry Capacity+"))
			max += 100;
	}

	#region scavenge
	/// <summary>
	/// Shows the scavenge win screen and builds its text from the found items. It gives food up to
	/// max and every other resource uncapped, then saves the stats.
	/// </summary>
	public void WinScavenge(LevelManager.ScavengedItems inScavenged)
	{
		Scavenged = inScavenged;
		scavengeWinScreen.SetActiveRecursively(true);
		// The achievement counts uncapped food. With max 250 it triggers at 500 oz or more.
		if(Scavenged.scavengedFood >= max*2)
		{
			AchievementManager.UpdateAchievementProgress(AchievementManager.EAchievementNames.ACH_Overstocked,1);
		}
		if(Scavenged.scavengedFood > max)
		{
			scavengeWinText.Text = "You found "+Scavenged.scavengedFood+" oz. of food while scavenging. But you were only able to carry "+max+" oz. back.";
		}
		else
			scavengeWinText.Text = "You found "+Scavenged.scavengedFood+" oz. of food while scavenging.";
		// These seven branches cover each mix of positive money, scrap and medkits, most specific
		// first. Nothing is appended when all three are zero.
		if(Scavenged.scavengedMoney > 0 && Scavenged.scavengedScrap > 0 && Scavenged.scavengedMedkits > 0)
			scavengeWinText.Text += "\n\nYou also found "+Scavenged.scavengedMoney + " dollars\n& "+Scavenged.scavengedScrap+" scrap & "+Scavenged.scavengedMedkits+" medkits.";
		else if(Scavenged.scavengedMoney > 0 && Scavenged.scavengedScrap > 0)
			scavengeWinText.Text += "\n\nYou also found "+Scavenged.scavengedMoney + " dollars\n& "+Scavenged.scavengedScrap+" scrap.";
		else if(Scavenged.scavengedMoney > 0 && Scavenged.scavengedMedkits > 0)
			scavengeWinText.Text += "\n\nYou also found "+Scavenged.scavengedMoney + " dollars\n& "+Scavenged.scavengedMedkits+" medkits.";
		else if(Scavenged.scavengedScrap > 0 && Scavenged.scavengedMedkits > 0)
			scavengeWinText.Text += "\n\nYou also found "+Scavenged.scavengedScrap + " scrap\n& "+Scavenged.scavengedMedkits+" medkits.";
		else if(Scavenged.scavengedMoney > 0)
			scavengeWinText.Text += "\n\nYou also found "+Scavenged.scavengedMoney + " dollars.";
		else if (Scavenged.scavengedScrap > 0)
			scavengeWinText.Text += "\n\nYou also found "+Scavenged.scavengedScrap+" scrap.";
		else if (Scavenged.scavengedMedkits > 0)
			scavengeWinText.Text += "\n\nYou also found "+Scavenged.scavengedMedkits+" medkits.";
		AudioManager.Instance.PlaySoundEffect(winSound);
		Stats.GiveResource(eResource.Food, Mathf.Min(max,Scavenged.scavengedFood)); //don't allow adding more food than max
		Stats.GiveResource(eResource.Money, Scavenged.scavengedMoney);
		Stats.GiveResource(eResource.Scrap, Scavenged.scavengedScrap);
		Stats.GiveResource(eResource.Medkit, Scavenged.scavengedMedkits);
		// Skull tracking uses the same capped food as the reward, so 600 oz found with max 350
		// records 350.
		SkullInfo.Instance.Increment(eSkull.Scavenge_Food, Mathf.Min(max,Scavenged.scavengedFood));
		SkullInfo.Instance.Increment(eSkull.Scavenge_Money, Scavenged.scavengedMoney);
		SkullInfo.Instance.Increment(eSkull.Scavenge_Scrap, Scavenged.scavengedScrap);
		
		Stats.Save();
	}
	/// <summary>
	/// Shows the scavenge lose screen. The player keeps about half of what was found, with food
	/// still capped at max, and the result is saved.
	/// </summary>
	public void LoseScavenge(LevelManager.ScavengedItems inScavenged)
	{
		Scavenged = inScavenged;
		// Checked before halving, so the achievement uses the full amount found.
		if(Scavenged.scavengedFood >= max*2)
		{
			AchievementManager.UpdateAchievementProgress(AchievementManager.EAchievementNames.ACH_Overstocked,1);
		}
		// Integer halving comes first, then the cap: 700 oz with max 250 gives min(250, 350) =
		// 250, and 301 oz gives 150.
		Scavenged.scavengedFood = Mathf.Min(max, Scavenged.scavengedFood/2); //half the items you found are lost and you're only able to keep an max of what you're allowed to carry
		// The cast truncates, so 5 dollars becomes 2 and 1 becomes 0.
		Scavenged.scavengedMoney = (int)((float)Scavenged.scavengedMoney/2); //half the items you found are lost
		Scavenged.scavengedScrap = (int)((float)Scavenged.scavengedScrap/2); //half the items you found are lost
		// Medkits round up instead, so 3 becomes 2 and a single medkit is kept.
		Scavenged.scavengedMedkits = Mathf.CeilToInt(Scavenged.scavengedMedkits/2f); //half the items you found are lost
		scavengeLoseScreen.SetActiveRecursively(true);
		scavengeLoseText.Text = "You were attacked by a zombie while scavenging and have been injured. You manage to carry back "+Scavenged.scavengedFood+" oz. of food.";
		if(Scavenged.scavengedMoney > 0 && Scavenged.scavengedScrap > 0 && Scavenged.scavengedMedkits > 0)
			scavengeLoseText.Text += "\n\nYou also managed to keep "+Scavenged.scavengedMoney + " dollars\n& "+Scavenged.scavengedScrap+" scrap & "+Scavenged.scavengedMedkits+" medkits.";
		else if(Scavenged.scavengedMoney > 0 && Scavenged.scavengedScrap > 0)
			scavengeLoseText.Text += "\n\nYou also managed to keep "+Scavenged.scavengedMoney + " dollars\n& "+Scavenged.scavengedScrap+" scrap.";
		else if(Scavenged.scavengedMoney > 0 && Scavenged.scavengedMedkits > 0)
			scavengeLoseText.Text += "\n\nYou also managed to keep "+Scavenged.scavengedMoney + " dollars\n& "+Scavenged.scavengedMedkits+" medkits.";
		else if(Scavenged.scavengedScrap > 0 && Scavenged.scavengedMedkits > 0)
			scavengeLoseText.Text += "\n\nYou also managed to keep "+Scavenged.scavengedScrap + " scrap\n& "+Scavenged.scavengedMedkits+" medkits.";
		else if(Scavenged.scavengedMoney > 0)
			scavengeLoseText.Text += "\n\nYou also managed to keep "+Scavenged.scavengedMoney + " dollars.";
		else if (Scavenged.scavengedScrap > 0)
			scavengeLoseText.Text += "\n\nYou also managed to keep "+Scavenged.scavengedScrap+" scrap.";
		else if (Scavenged.scavengedMedkits > 0)
			scavengeLoseText.Text += "\n\nYou also managed to keep "+Scavenged.scavengedMedkits+" medkits.";
		AudioManager.Instance.PlaySoundEffect(loseSound);
		// Food is given without a further cap because it was already limited above.
		Stats.GiveResource(eResource.Food, Scavenged.scavengedFood);
		Stats.GiveResource(eResource.Money, Scavenged.scavengedMoney);
		Stats.GiveResource(eResource.Scrap, Scavenged.scavengedScrap);
		Stats.GiveResource(eResource.Medkit, Scavenged.scavengedMedkits);
		
		SkullInfo.Instance.Increment(eSkull.Scavenge_Food, Scavenged.scavengedFood);
		SkullInfo.Instance.Increment(eSkull.Scavenge_Money, Scavenged.scavengedMoney);
		SkullInfo.Instance.Increment(eSkull.Scavenge_Scrap, Scavenged.scavengedScrap);
		
		Stats.Save();
	}
	#endregion


	public void WinShootout()
	{
		shootoutWinScreen.SetActiveRecursively(true);
		Win();
	}
	public void LoseShootout()
	{
		shootoutLoseScreen.SetActiveRecursively(true);
		Lose();
	}
	public void WinDefendPosition()
	{
		defendPositionWinScreen.SetActiveRecursively(true);
		Win();
	}
	public void LoseDefendCar()
	{
		defendCarLoseScreen.SetActiveRecursively(true);
		Lose();
	}
	public void LoseDefendPosition()
	{
		defendPositionLoseScreen.SetActiveRecursively(true);
		Lose();
	}
	public void WinTravel()
	{
		travelWinScreen.SetActiveRecursively(true);
		Win();
	}
	public void LoseTravel()
	{
		defendPositionLoseScreen.SetActiveRecursively(true);
		Lose();
	}
	public void WinFinale()
	{
		finaleWinScreen.SetActiveRecursively(true);
		Win();
		// Set after Win so the finale always leads to the game over scene.
		returnLevel = "GameOver";
	}
	public void LoseFinale()
	{
		AudioManager.Instance.PlaySoundEffect(loseSound);
	}
	/// <summary>
	/// Ends the tutorial and resets its progress, then sends the player to the title scene. It
	/// plays the lose sound directly and does not call Lose, so the conversation state is left
	/// untouched.
	/// </summary>
	public void LoseTutorial()
	{
		loseTutorialScreen.SetActiveRecursively(true);
		AudioManager.Instance.PlaySoundEffect(loseSound);
		Stats.bTutorial = false;
		Stats.TutorialState = 0;
		returnLevel = "Title";
	}
	
	public void WinDeer()
	{
		defendPositionWinScreen.SetActiveRecursively(true);
		Win();
	}
	public void LoseDeer()
	{
		deerLoseScreen.SetActiveRecursively(true);
		Lose();
	}
	
	public void WinChase()
	{
		defendPositionWinScreen.SetActiveRecursively(true);
		Win();
	}
	/// <summary>
	/// Bandits take three different random resource types. The amount per type comes from
	/// Stats.GetResourceAmount and is applied as a negative.
	/// </summary>
	public void LoseChase()
	{
		chaseLoseScreen.SetActiveRecursively(true);
		resources = new List<eResource>();
		amounts = new List<int>();
		
		resources.Add(Stats.GetRandomResource());
		resources.Add(Stats.GetRandomResource());
		resources.Add(Stats.GetRandomResource());
		
		// Must run before the amounts are filled, because it can replace entries in resources.
		CheckDuplicates();
		
		amounts.Add(-Stats.GetResourceAmount(resources[0],1));
		amounts.Add(-Stats.GetResourceAmount(resources[1],1));
		amounts.Add(-Stats.GetResourceAmount(resources[2],1));
		
		string uLostItems = "You get overrun by the bandits. They rob you of the following:";
		// Built before any deduction, so each line shows the lesser of what was held and what was
		// taken. Types the party holds none of are left out.
		for(int i = 0; i < resources.Count;i++)
		{
			if(Stats.GetResource(resources[i]) > 0)
			{
				uLostItems += "\n"+Mathf.Min(Stats.GetResource(resources[i]),Mathf.Abs(amounts[i]))+" "+Stats.GetResourceString(resources[i],amounts[i]);
			}
		}
		
		// Negative amounts remove the stolen resources.
		for(int i = 0; i < resources.Count;i++)
			Stats.GiveResource(resources[i],amounts[i]);
		
		chaseLoseText.Text = uLostItems;
		Lose();
	}
	
	public void Finish()
	{
		GameManager.Transition(returnLevel);
	}
	
	/// <summary>
	/// Plays the win sound; it changes no other state.
	/// </summary>
	public void Win()
	{
		AudioManager.Instance.PlaySoundEffect(winSound);
	}
	
	/// <summary>
	/// Plays the lose sound. If a conversation was in progress, it clears that conversation and
	/// forces a return to the road.
	/// </summary>
	public void Lose()
	{
		AudioManager.Instance.PlaySoundEffect(loseSound);
		
		if(!string.IsNullOrEmpty(GameManager.convGoTo))
		{
			GameManager.convGoTo = string.Empty;
			returnLevel = "Road";
		}
	}
	
	/// <summary>
	/// Repeats full pair scans until no two entries match. On a match it replaces the
	/// later-compared entry with a new random type and sets both indices to 99 to end the scan
	/// early and start over. It ends only if Stats.GetRandomResource can return at least
	/// resources.Count distinct types.
	/// </summary>
	public void CheckDuplicates()
	{
		bool duplicates = true;
		
		//This checks if a resource appears twice in the 3 random resources lost
		while(duplicates)
		{
			duplicates = false;
			for(int i = 0; i < resources.Count;i++)
			{
				for(int j = 0; j < resources.Count;j++)
				{
					if(i == j) //don't compare to yourself
						continue;
					if(resources[i] == resources[j])
					{
						duplicates = true;
						resources[j] = Stats.GetRandomResource();
						//need to check these resources as well to ensure it is no longer a duplicate
						i = 99; //break out of these loops and check again
						j = 99;
					}
				}
				
			}
			
			
		}
	}
}
