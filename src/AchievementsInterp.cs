/*
 * Serializable per-achievement data: display text, icon frame, goal count and its
 * AchievementManager ID.
 */
using System;
using UnityEngine;

[Serializable]
public class Chevy
{
	public string achievementName;

	public string description;

	public Texture2D texture;

	public int frame;

	public int points;

	public string author;

	public int goal;

	public AchievementManager.EAchievementNames AchID;
}
