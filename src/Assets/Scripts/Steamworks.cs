/*
 * Presents a static interface for Steam achievements, stats and leaderboards, plus callback entry
 * points, but no method here does any work: Init and UnitySteamInit return false, CurrentStatValue
 * returns -1, and every other method body is empty. No method in this class reads or sets
 * bUsingSteam, bWantsSteam or Instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class Steamworks : MonoBehaviour {
	public static bool bUsingSteam = false;	
	public static bool bWantsSteam;
	private static bool UnitySteamInit(int AchievementCount, int StatCount, int LeaderboardCount) { return false; }
	private static void UnitySteamShutdown() { }
	private static void UnitySteamTrackAchievementID(int AchievementID, string AchievementName) { }
	private static void UnitySteamTrackStatID(int StatID, string StatName) { }
	private static void UnitySetStatValue(int StatID, int Value) { }
	private static void UnityUnlockAchievement(int AchID) { }
	private static void UnitySteamPollForUpdates() { }
	private static void UnitySteamResetStats(bool bAndAchievements) { }
	private static void UnitySteamTrackLeaderboardID(int LeaderboardID, string LeaderboardName) { }
	private static void UnitySteamReportScore(int LeaderboardID, int Score) { }
	private static void UnitySteamGetLeaderboardScores(int LeaderboardID, int TotalScoresToLookup) { }
	
	public static Steamworks Instance;
	public void Awake(){
	}
	
	/// <summary>
	/// Returns false for any input without reading the three dictionaries, so callers see
	/// initialization as failed.
	/// </summary>
	public static bool Init(int AchievementCount, int StatCount, int LeaderboardCount, Dictionary<int,string> AchievementIDs, Dictionary<int,string> StatIDsAndNames, Dictionary<int,string> LeaderboardIDsAndNames){
		return false;
	}

	public static int CurrentStatValue(int StatID) {
		return -1;
	}

	/// <summary>
	/// Leaves the stat unchanged, so CurrentStatValue still returns -1 afterwards.
	/// </summary>
	public static void IncrementStat(int StatID){	
	}
	
	public static void SetStatValue(int StatID, int NewValue){	
	}
	
	private void Update(){
	}
	
	public void OnDestroy(){
	}
	
	public static void UnlockAchievement(int AchievementID){
	}
	
	public static void IncrementAchievement(int AchievementID, int StatID, int Goal){
	}
	
	public static void PollForUpdates(){	
	}
	
	public static void ResetStats(bool bAndAchievements){	
	}
	
	public static void AchievementUnlockedCallback(string AchievementName){
	}
	
	public static void StatUpdatedCallback(int StatID, int NewValue){	
	}
	
	///////////////////////
	// Leaderboards
	/////////////////////
	public static void ReportScore(int LeaderboardID, int Score) {
	}
	
	public static void GetLeaderboardScores(int LeaderboardID, int TotalScoresToLookup) {
	}
	
	/// <summary>
	/// These callbacks take their arguments and ignore them.
	/// </summary>
	static public void LastScoreUpdatedCallback(int LeaderboardID) {
	}
	
	static public void ScoreReceivedCallback(int LeaderboardID, int RequestIndex, string EntryName, int Score, int GlobalRank) {
	}
}
