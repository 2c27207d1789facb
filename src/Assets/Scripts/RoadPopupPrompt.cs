/*
 * A yes/no popup for tombstone and point-of-interest events. Yes counts an achievement and moves
 * to the matching scene. No on a tombstone clears the stored grave data, for either the normal or
 * the Endless game, saves it, and then closes the popup like Okay.
 */
using UnityEngine;

public class RoadPopupPrompt : RoadPopup
{
	public SpriteText message;
	
	/// <summary>
	/// Chooses the branch in Yes and No; any other type only destroys the popup on Yes, without
	/// calling PopUpClosed.
	/// </summary>
	public eEvent eventType;
	
	#region DELETE
	private new void OnDestroy()
	{
		message = null;
	}
	#endregion
	
	public void Yes() // Grave, POI, ... POP-time fluff
	{
		if (eventType == eEvent.Tombstone)
		{
			Achievements.Instance.IncrementAchievement(AchievementManager.EAchievementNames.ACH_GraveRobber);
			SkullInfo.Instance.Increment(eSkull.Visit_Tombstones);
			AudioManager.Instance.StopMusic();
			GameManager.Transition("Tombstone");
			GPS.Instance.PopUpClosed();
		}
		else if (eventType == eEvent.POI)
		{
			Achievements.Instance.IncrementAchievement(AchievementManager.EAchievementNames.ACH_Slueth);
			GameManager.Transition("PointOfInterest");
			GPS.Instance.PopUpClosed();
		}
		Destroy(this.gameObject);
	}
	
	public void No()
	{
		if (eventType == eEvent.Tombstone)
		{
			// A normal game clears the grave, its distance and the carup field; Endless clears
			// only its grave and distance.
			if (!Stats.Endless)
			{
				Stats.MyGrave = string.Empty;
				Stats.MyGraveDistance = 0;
				Stats.MyCarup = string.Empty;
			}
			else
			{
				Stats.EndlessGrave = string.Empty;
				Stats.EndlessGraveDistance = 0;
			}
			Stats.SaveGrave();
		}
		
		Okay();
	}
}
