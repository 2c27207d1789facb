/*
 * Chooses which instruction screen to show before combat from the current combat template's type,
 * and hands control to the combat object when ShotgunSelect is called. The tutorial skips the
 * screens entirely. A missing template falls back to the scavenge instructions. The finale and
 * road-bandit intros each have a second screen, reached through FinaleIntro and RoadBanditIntro.
 */
using UnityEngine;

public class StartScreen : MonoBehaviour
{	
	public GameObject		CombatObject;
	
	public GameObject 		scavengeInstructions;
	
	public GameObject 		shootoutInstructions;
	
	public GameObject 		turretInstructions;
	
	public GameObject 		travelInstructions;
	
	public GameObject 		defendInstructions;
	
	public GameObject 		deerInstructions;
	
	public GameObject 		firstFinaleScreen;
	public GameObject 		secondFinaleScreen;
	
	public GameObject 		firstRoadBanditScreen;
	public GameObject 		secondRoadBanditScreen;

	void OnDestroy()
	{
		CombatObject = null;
		scavengeInstructions = null;
		shootoutInstructions = null;
		turretInstructions = null;
		travelInstructions = null;
		defendInstructions = null;
		deerInstructions = null;
		firstFinaleScreen = null;
		secondFinaleScreen = null;
		firstRoadBanditScreen = null;
		secondRoadBanditScreen = null;
	}
	
	void Awake()
	{
		if(Stats.bTutorial)
		{
			// In the tutorial, combat is activated and this screen hidden at once.
			ShotgunSelect();
		}
		else if(Stats.CurrentCombatTemplate != null)
		{
			AudioManager.Instance.FadeOutMusic(1.0f); // music should be off before we fade in
			
			switch(Stats.CurrentCombatTemplate.CombatType)
			{
				// Scavenging, boss bear and boss dogs all share the scavenge instructions.
				case LevelManager.CombatTypeOverride.Combat_Scavenging:				
				case LevelManager.CombatTypeOverride.Combat_BossBear:
				case LevelManager.CombatTypeOverride.Combat_BossDogs:
					scavengeInstructions.SetActiveRecursively(true);
					break;
				case LevelManager.CombatTypeOverride.Combat_Travel:				
					travelInstructions.SetActiveRecursively(true);
					break;
				case LevelManager.CombatTypeOverride.Combat_Shootout:				
					shootoutInstructions.SetActiveRecursively(true);
					break;
				case LevelManager.CombatTypeOverride.Combat_Turret:				
					turretInstructions.SetActiveRecursively(true);
					break;
				case LevelManager.CombatTypeOverride.Combat_Defend:				
					defendInstructions.SetActiveRecursively(true);
					break;
				case LevelManager.CombatTypeOverride.Combat_BossDeer:				
					deerInstructions.SetActiveRecursively(true);
					break;
				case LevelManager.CombatTypeOverride.Combat_Chase:
					firstRoadBanditScreen.SetActiveRecursively(true);
					break;
				case LevelManager.CombatTypeOverride.Combat_Collect:
					firstFinaleScreen.SetActiveRecursively(true);
					break;
				// Unlisted types log an error and activate no instruction screen.
				default:
					Debug.LogError("ERROR in combat StartScreen.cs Awake()");
					break;
			}
		}
		else
		{
			scavengeInstructions.SetActiveRecursively(true);	
		}
	}

	public void ShotgunSelect()
	{
		// Activates combat, then deactivates this screen and all its children.
		CombatObject.SetActiveRecursively(true);
		gameObject.SetActiveRecursively(false);
	}
	
	public void FinaleIntro()
	{
		firstFinaleScreen.SetActiveRecursively(false);
		secondFinaleScreen.SetActiveRecursively(true);
	}
	
	public void RoadBanditIntro()
	{
		firstRoadBanditScreen.SetActiveRecursively(false);
		secondRoadBanditScreen.SetActiveRecursively(true);
	}
}
