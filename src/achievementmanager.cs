/*
 * Static front end over a lazily created singleton that tracks each achievement as a double
 * progress value, with anything above 0.99 counting as earned. Progress is saved locally through
 * Stats and forwarded to Steamworks when Steamworks.bUsingSteam is set. The first GetInstance
 * builds the name tables and then loads saved progress through Init, InitInternal and
 * SerializeOfflineProgress(false). The file also reports leaderboard scores to Steam and fetches
 * web scores into HighScore.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AchievementManager
{
	public enum EAchievementNames
	{
		/// <summary>
		/// Each value's ordinal is used both as the slot in the saved progress string and as the ID
		/// passed to Steamworks, so reordering or inserting values shifts both.
		/// </summary>
		ACH_GraveRobber,
		ACH_Zombicide,
		ACH_TrueSurvivor,
		ACH_Overstocked,
		ACH_ThisCarsLemon,
		ACH_ICantDoIt,
		ACH_IKnowAGuy,
		ACH_ChuckNorris,
		ACH_PimpYourCar,
		ACH_BigBoss,
		ACH_Slueth,
		ACH_MakeTheCall,
		ACH_Medic,
		ACH_SilverBullet,
		ACH_DonBillAndPaul,
		ACH_ZombieChewToy,
		ACH_Fording,
		ACH_FatCat,
		ACH_TheLoner,
		ACH_TakeNoPrisoners,
		ACH_ThereCanBeOnlyOne,
		ACH_TraderJoses,
		ACH_NightLivingDev,
		ACH_Penniless,
		ACH_LifeOtherSide,
		ACH_ScavengerPro,
		ACH_Marathon,
		ACH_DejaVu,
		ACH_Max
	}

	public enum ELeaderboardNames
	{
		LEAD_GeneralScore,
		LEAD_EndlessScore,
		LEAD_Max
	}

	public enum ESteamStatNames
	{
		STAT_Invalid,
		STAT_TombstonesVisited,
		STAT_ZombiesKilled,
		STAT_NumBreakdowns,
		STAT_POIVisited,
		STAT_MedkitsUsed,
		STAT_LongestStreak,
		STAT_ZombieAttacks,
		STAT_HordesForded,
		STAT_BeatGame,
		STAT_Max
	}

	private static AchievementManager _Inst;

	private Dictionary<ELeaderboardNames, string> LeaderboardPlatformNames;

	private Dictionary<ESteamStatNames, string> SteamStatIDToName = new Dictionary<ESteamStatNames, string>();

	/// <summary>
	/// Indexed by (int)EAchievementNames, with length ACH_Max (28). ACH_Max itself is therefore not
	/// a valid index.
	/// </summary>
	private double[] OfflineProgress;

	public static bool bUseProvider;

	public static bool bPendingLeaderboardScreen;

	/// <summary>
	/// Re-entrancy guard: Init calls GetInstance again, and this flag stops that inner call from
	/// starting a second load.
	/// </summary>
	public static bool bSettingUpOfflineProgress;

	public static bool bIsLoggedIn = false;

	private void InitializeAchievementPlatformNames()
	{
	}

	private void InitializeLeaderboardPlatformNames()
	{
		LeaderboardPlatformNames = new Dictionary<ELeaderboardNames, string>();
		// Steam builds use named leaderboards; other builds use the string keys below.
		if (Steamworks.bWantsSteam)
		{
			LeaderboardPlatformNames.Add(ELeaderboardNames.LEAD_GeneralScore, "HighScore");
			LeaderboardPlatformNames.Add(ELeaderboardNames.LEAD_EndlessScore, "EndlessScore");
		}
		else
		{
			LeaderboardPlatformNames.Add(ELeaderboardNames.LEAD_GeneralScore, "0");
			LeaderboardPlatformNames.Add(ELeaderboardNames.LEAD_EndlessScore, "1");
		}
	}

	private void AchLog(string LogMessage)
	{
		Debug.Log("AchievementLog: " + LogMessage);
	}

	private static AchievementManager GetInstance()
	{
		if (_Inst == null)
		{
			_Inst = new AchievementManager();
			_Inst.InitializeAchievementPlatformNames();
			_Inst.InitializeLeaderboardPlatformNames();
			_Inst.InitializeSteamStatNames();
		}
		// Runs whenever progress has not been loaded yet, even if the instance already exists.
		if (!bSettingUpOfflineProgress && _Inst.OfflineProgress == null)
		{
			bSettingUpOfflineProgress = true;
			Init();
			bSettingUpOfflineProgress = false;
		}
		return _Inst;
	}

	private void OnDestroy()
	{
		_Inst = null;
	}

	public static void Init()
	{
		UpdateUseProvider();
		// InitInternal only runs while bIsLoggedIn is false. Once a Steam session sets it to true,
		// later Init calls do not reload progress.
		if (!bIsLoggedIn)
		{
			GetInstance().InitInternal();
		}
	}

	public static void UpdateUseProvider()
	{
		bUseProvider = true;
	}

	public static bool IsLoggedIn()
	{
		return bIsLoggedIn;
	}

	private void InitializeSteamStatNames()
	{
		SteamStatIDToName.Add(ESteamStatNames.STAT_Invalid, string.Empty);
		SteamStatIDToName.Add(ESteamStatNames.STAT_TombstonesVisited, "NumVisitedTombstones");
		SteamStatIDToName.Add(ESteamStatNames.STAT_ZombiesKilled, "NumZombiesKilled");
		SteamStatIDToName.Add(ESteamStatNames.STAT_NumBreakdowns, "NumBreakdowns");
		SteamStatIDToName.Add(ESteamStatNames.STAT_POIVisited, "POIVisited");
		SteamStatIDToName.Add(ESteamStatNames.STAT_MedkitsUsed, "MedkitsUsed");
		SteamStatIDToName.Add(ESteamStatNames.STAT_LongestStreak, "LongestStreak");
		SteamStatIDToName.Add(ESteamStatNames.STAT_ZombieAttacks, "ZombieAttacks");
		SteamStatIDToName.Add(ESteamStatNames.STAT_HordesForded, "HordesForded");
		SteamStatIDToName.Add(ESteamStatNames.STAT_BeatGame, "BeatGame");
	}

	/// <summary>
	/// Only nine achievements have a backing stat; every other one maps to STAT_Invalid, whose int
	/// value is 0.
	/// </summary>
	public static ESteamStatNames GetSteamStatForAch(EAchievementNames AchievementID)
	{
		ESteamStatNames stat = ESteamStatNames.STAT_Invalid;
		switch (AchievementID)
		{
		case EAchievementNames.ACH_GraveRobber:
			stat = ESteamStatNames.STAT_TombstonesVisited;
			break;
		case EAchievementNames.ACH_Zombicide:
			stat = ESteamStatNames.STAT_ZombiesKilled;
			break;
		case EAchievementNames.ACH_ThisCarsLemon:
			stat = ESteamStatNames.STAT_NumBreakdowns;
			break;
		case EAchievementNames.ACH_Slueth:
			stat = ESteamStatNames.STAT_POIVisited;
			break;
		case EAchievementNames.ACH_Medic:
			stat = ESteamStatNames.STAT_MedkitsUsed;
			break;
		case EAchievementNames.ACH_SilverBullet:
			stat = ESteamStatNames.STAT_LongestStreak;
			break;
		case EAchievementNames.ACH_ZombieChewToy:
			stat = ESteamStatNames.STAT_ZombieAttacks;
			break;
		case EAchievementNames.ACH_Fording:
			stat = ESteamStatNames.STAT_HordesForded;
			break;
		case EAchievementNames.ACH_Marathon:
			stat = ESteamStatNames.STAT_BeatGame;
			break;
		default:
			stat = ESteamStatNames.STAT_Invalid;
			break;
		}
		return stat;
	}

	public static Dictionary<int, string> GetPlatformNamesArray()
	{
		return new Dictionary<int, string>();
	}

	public static Dictionary<int, string> GetSteamStatIDNameArray()
	{
		return new Dictionary<int, string>();
	}

	public static Dictionary<int, string> GetLeaderboardPlatformNamesArray()
	{
		return new Dictionary<int, string>();
	}

	public static void IncrementAchievement(EAchievementNames Achievement, int Goal)
	{
		if (Steamworks.bUsingSteam)
		{
			// Passes the achievement ordinal, the stat ordinal and the goal to Steamworks.
			Steamworks.IncrementAchievement((int)Achievement, (int)GetSteamStatForAch(Achievement), Goal);
		}
	}

	public static void UpdateAchievementProgress(EAchievementNames Achievement, double Progress)
	{
		UpdateUseProvider();
		GetInstance().UpdateAchievementProgressInternal(Achievement, Progress);
	}

	public static double GetAchievementProgress(EAchievementNames Achievement)
	{
		return GetInstance().GetAchievementProgressInternal(Achievement);
	}

	public static void ReportScore(long Score, ELeaderboardNames Leaderboard)
	{
		if (Steamworks.bUsingSteam)
		{
			GetInstance().ReportScoreInternal(Score, Leaderboard);
		}
	}

	public static void ResetAllAchievements()
	{
		GetInstance().ResetAllAchievementsInternal();
	}

	public static void ShowLeaderboards(ELeaderboardNames LeaderboardName)
	{
		UpdateUseProvider();
		GetInstance().ShowLeaderboardsInternal(LeaderboardName);
	}

	public static void ShowLeaderboards(ELeaderboardNames LeaderboardName, GameObject scoreScreen)
	{
		UpdateUseProvider();
		GetInstance().ShowLeaderboardsInternal(LeaderboardName);
		GameManager.OpenHighScores(scoreScreen);
	}

	public static void ShowLeaderboards(ELeaderboardNames LeaderboardName, BetterPanelManager bpm, string currentPanel)
	{
		UpdateUseProvider();
		GetInstance().ShowLeaderboardsInternal(LeaderboardName);
		GameManager.OpenHighScores(bpm, currentPanel);
	}

	private void ShowAchievementEarned(EAchievementNames Achievement)
	{
		Achievements.Instance.QueuePopup(Achievement);
	}

	private void ResetAllAchievementsInternal()
	{
		// Zeroes every local progress slot and writes the result to storage at once.
		for (int i = 0; i < OfflineProgress.Length; i++)
		{
			OfflineProgress[i] = 0.0;
		}
		SerializeOfflineProgress(true);
	}

	private void ReportScoreInternal(long Score, ELeaderboardNames Leaderboard)
	{
		if (bUseProvider && Steamworks.bUsingSteam)
		{
			// The long score is cast to int, so values beyond the int range wrap.
			Steamworks.ReportScore((int)Leaderboard, (int)Score);
		}
	}

	public static void LookupSteamScores(ELeaderboardNames Leaderboard, int TotalScoresToLookup)
	{
		Steamworks.GetLeaderboardScores((int)Leaderboard, TotalScoresToLookup);
	}

	public static System.Collections.IEnumerator ReportScoreWeb(long Score, ELeaderboardNames Leaderboard)
	{
		// The request carries the score, the leaderboard ordinal and the URL-escaped name of the
		// first player (empty if null). The response is not read.
		string DBUrl = string.Concat("http://scores.example/test/postscore.php?score=", Score, "&leaderboardid=", (int)Leaderboard, "&name=", WWW.EscapeURL(Stats.players[0].playerName ?? string.Empty));
		WWW www = new WWW(DBUrl);
		yield return www;
	}

	public static System.Collections.IEnumerator GetScores(ELeaderboardNames Leaderboard, string NameToLookup, int ScoreToLookup)
	{
		string DBUrl = "http://scores.example/test/getscores.php?leaderboardid=" + (int)Leaderboard + "&nametolookup=" + WWW.EscapeURL(NameToLookup ?? string.Empty) + "&scoretolookup=" + ScoreToLookup;
		WWW www = new WWW(DBUrl);
		yield return www;
		// The reply is expected as comma-separated fields: first the player's place, then name and
		// score pairs. For example, "7,x,100,y,90" gives place 7, entry 0 = x/100 and entry 1 =
		// y/90.
		string[] WebScores = www.text.Split(',');
		int CurrentStoredScore = 0;
		int PlayerPlace = 0;
		// If the first field is not a number, the coroutine stops without touching HighScore.
		if (!int.TryParse(WebScores[0], out PlayerPlace))
		{
			yield break;
		}
		if (Leaderboard == ELeaderboardNames.LEAD_GeneralScore)
		{
			HighScore.Instance.GeneralPlayerPlace = PlayerPlace;
		}
		else if (Leaderboard == ELeaderboardNames.LEAD_EndlessScore)
		{
			HighScore.Instance.EndlessPlayerPlace = PlayerPlace;
		}
		// The bound WebScores.Length - 1 keeps CurrentScore + 1 in range, so a trailing name
		// without a score is skipped. A score that fails to parse is stored as 0.
		for (int CurrentScore = 1; CurrentScore < WebScores.Length - 1; CurrentScore += 2)
		{
			int TempScore = 0;
			int.TryParse(WebScores[CurrentScore + 1], out TempScore);
			if (Leaderboard == ELeaderboardNames.LEAD_GeneralScore)
			{
				// Stops once either destination array is full.
				if (CurrentStoredScore >= HighScore.Instance.Names.Length || CurrentStoredScore >= HighScore.Instance.Scores.Length)
				{
					break;
				}
				HighScore.Instance.Names[CurrentStoredScore] = WebScores[CurrentScore];
				HighScore.Instance.Scores[CurrentStoredScore] = TempScore;
			}
			else if (Leaderboard == ELeaderboardNames.LEAD_EndlessScore)
			{
				if (CurrentStoredScore >= HighScore.Instance.EndlessNames.Length || CurrentStoredScore >= HighScore.Instance.EndlessScores.Length)
				{
					break;
				}
				HighScore.Instance.EndlessNames[CurrentStoredScore] = WebScores[CurrentScore];
				HighScore.Instance.EndlessScores[CurrentStoredScore] = TempScore;
			}
			CurrentStoredScore++;
		}
	}

	private double GetAchievementProgressInternal(EAchievementNames Achievement)
	{
		return OfflineProgress[(int)Achievement];
	}

	private void UpdateAchievementProgressInternal(EAchievementNames Achievement, double Progress)
	{
		// A local popup is queued only when Steam is not active or not logged in, and only when
		// the value crosses 0.99 from below. Going from 0.75 to 1.0 shows it; going from 1.0 to
		// anything does not.
		if (!Steamworks.bUsingSteam || !bIsLoggedIn)
		{
			if (OfflineProgress[(int)Achievement] < 0.99 && Progress > 0.99)
			{
				ShowAchievementEarned(Achievement);
			}
		}
		// Once a slot reaches 0.99 it is frozen, so later updates, including a reset to 0, do not
		// change the stored value.
		if (OfflineProgress[(int)Achievement] < 0.99)
		{
			OfflineProgress[(int)Achievement] = Progress;
		}
		SerializeOfflineProgress(true);
		if (Steamworks.bUsingSteam)
		{
			if (Progress > 0.99)
			{
				Steamworks.UnlockAchievement((int)Achievement);
			}
			else if (Progress == 0.0)
			{
				// Progress of exactly 0 resets the matching Steam stat for these three. TheLoner
				// and TakeNoPrisoners resolve to stat ID 0 through GetSteamStatForAch.
				if (Achievement == EAchievementNames.ACH_TheLoner || Achievement == EAchievementNames.ACH_SilverBullet || Achievement == EAchievementNames.ACH_TakeNoPrisoners)
				{
					Steamworks.SetStatValue((int)GetSteamStatForAch(Achievement), 0);
				}
			}
		}
	}

	public static void SteamSetOfflineProgress(string AchievementName, double Progress)
	{
		GetInstance().SteamSetOfflineProgressInternal(AchievementName, Progress);
	}

	public void SteamSetOfflineProgressInternal(string AchievementName, double Progress)
	{
	}

	private void UpdateAchievementProgressInternal(string AchievementName, double Progress)
	{
	}

	private void InitInternal()
	{
		bIsLoggedIn = Steamworks.bUsingSteam;
		// Starts every slot at 0, so entries missing from the saved string stay 0.
		OfflineProgress = new double[(int)EAchievementNames.ACH_Max];
		SerializeOfflineProgress(false);
	}

	/// <summary>
	/// Saves when bSaving is true and loads otherwise. The Stats.Serialize calls either write or
	/// fill their ref arguments depending on the same flag.
	/// </summary>
	private void SerializeOfflineProgress(bool bSaving)
	{
		string data = string.Empty;
		if (bSaving)
		{
			for (int index = 0; index < (int)EAchievementNames.ACH_Max; index++)
			{
				// Saved form: one value per achievement, each followed by ";". For example,
				// "0;0.5;1;" followed by the remaining slots.
				data = data + OfflineProgress[index] + ";";
			}
		}
		bool bNewFormat = true;
		// Saving always writes true. When loading, the flag read back decides which separator is
		// parsed below.
		Stats.SerializeBool("NewAchievements", ref bNewFormat, bSaving);
		Stats.SerializeString("AchievementsOffline", ref data, bSaving);
		PreviewLabs.PlayerPrefs.Flush();
		if (!bSaving)
		{
			if (string.IsNullOrEmpty(data))
			{
				// If nothing is stored, the freshly zeroed array is written so the key exists next
				// time.
				SerializeOfflineProgress(true);
			}
			else
			{
				int progressIndex = 0;
				string separator = ";";
				if (!bNewFormat)
				{
					separator = ",";
				}
				// Old comma-separated data is accepted only if it splits into exactly
				// OfflineProgress.Length + 1 pieces, meaning one trailing comma after 28 values.
				// Otherwise the data is ignored and all slots stay 0.
				if (bNewFormat || data.Split(',').Length == OfflineProgress.Length + 1)
				{
					// Each pass consumes one value and its separator. "0;0.5;" sets slots 0 and 1
					// and leaves data empty.
					while (data.Contains(separator))
					{
						int index = data.IndexOf(separator);
						OfflineProgress[progressIndex] = double.Parse(data.Substring(0, index));
						data = data.Substring(index + 1, data.Length - index - 1);
						progressIndex++;
					}
				}
			}
			if (OfflineProgress[(int)EAchievementNames.ACH_SilverBullet] != 0.0)
			{
				// The stored SilverBullet fraction is turned back into a LongestStreak stat count:
				// 0.4 * 25 = 10. This only happens when the fraction is non-zero.
				Steamworks.SetStatValue((int)ESteamStatNames.STAT_LongestStreak, (int)(OfflineProgress[(int)EAchievementNames.ACH_SilverBullet] * 25.0));
			}
		}
	}

	private void ShowLeaderboardsInternal(ELeaderboardNames LeaderboardName)
	{
		// If there is no login yet, this marks a leaderboard screen as pending and retries Init.
		if (!bIsLoggedIn)
		{
			bPendingLeaderboardScreen = true;
			Init();
		}
	}
}
