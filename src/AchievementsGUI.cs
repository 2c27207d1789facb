/*
 * Holds the table of Chevy entries and makes sure only one achievement popup is on screen at a
 * time. QueuePopup shows a popup at once if nothing is showing and SkullInfo reports no popups of
 * its own; otherwise it appends the popup to a FIFO list. Each finished popup calls
 * TriggerNextPopup. That call either shows the next queued entry or resets to idle and passes
 * control to SkullInfo.TriggerNextPopup. CurrentAchievement set to ACH_Max is the "nothing
 * showing" marker.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Achievements : MonoBehaviour
{
	private static Achievements _instance;

	public GameObject achievementPopup;

	public Chevy[] List;

	private AchievementManager.EAchievementNames CurrentAchievement = AchievementManager.EAchievementNames.ACH_Max;

	private ArrayList QueuedPopups;

	public static Achievements Instance
	{
		get
		{
			return _instance;
		}
	}

	private void OnDestroy()
	{
		_instance = null;
		achievementPopup = null;
		List = null;
	}

	private void Awake()
	{
		_instance = this;
	}

	public int GetAchievementGoal(AchievementManager.EAchievementNames name)
	{
		foreach (Chevy chevy in List)
		{
			if (name == chevy.AchID)
			{
				return chevy.goal;
			}
		}
		Debug.LogError("Could not find Achievement " + name + " in GetAchievementGoal");
		return 0;
	}

	public void IncrementAchievement(AchievementManager.EAchievementNames achievement)
	{
		// The goal is looked up first; if the ID is missing from List, the lookup logs an error
		// and gives 0.
		int goal = GetAchievementGoal(achievement);
		if (Steamworks.bUsingSteam)
		{
			AchievementManager.IncrementAchievement(achievement, goal);
			return;
		}
		double progress = AchievementManager.GetAchievementProgress(achievement);
		// Without Steam, each call adds 1/goal. With goal 4, the progress goes 0.25, 0.5, 0.75,
		// 1.0, and only the fourth call passes the 0.99 earned threshold.
		AchievementManager.UpdateAchievementProgress(achievement, progress + 1.0 / goal);
	}

	public void QueuePopup(AchievementManager.EAchievementNames eName)
	{
		if (CurrentAchievement == AchievementManager.EAchievementNames.ACH_Max && SkullInfo.Instance.NoPopups())
		{
			CurrentAchievement = eName;
			Popup(CurrentAchievement);
		}
		else if (CurrentAchievement != eName)
		{
			if (QueuedPopups == null)
			{
				QueuedPopups = new ArrayList();
			}
			QueuedPopups.Add(eName);
		}
	}

	public void TriggerNextPopup()
	{
		if (QueuedPopups != null && QueuedPopups.Count > 0)
		{
			// Takes entries from the front, so popups appear in the order they were queued.
			CurrentAchievement = (AchievementManager.EAchievementNames)QueuedPopups[0];
			QueuedPopups.RemoveAt(0);
			Popup(CurrentAchievement);
		}
		else
		{
			CurrentAchievement = AchievementManager.EAchievementNames.ACH_Max;
			SkullInfo.Instance.TriggerNextPopup();
		}
	}

	public void Popup(AchievementManager.EAchievementNames eName)
	{
		Chevy chevy = null;
		foreach (Chevy candidate in List)
		{
			if (candidate.AchID == eName)
			{
				chevy = candidate;
				break;
			}
		}
		if (chevy == null)
		{
			Debug.LogError("Something went terribly wrong with the acheivement popup!");
		}
		GameObject popup = (GameObject)Instantiate(achievementPopup);
		popup.GetComponent<AchievementPopup>().Init(chevy);
	}

	public bool NoPopups()
	{
		return CurrentAchievement == AchievementManager.EAchievementNames.ACH_Max && (QueuedPopups == null || QueuedPopups.Count <= 0);
	}
}
