/*
 * Boot scene script: makes sure a Steamworks object exists, initializes Steam when it is wanted,
 * and quits if that fails, then loads the Title scene a few frames later.
 */
using UnityEngine;

public class GameInitilizer : MonoBehaviour {

	int stupidDelay = 0;

	public GameObject SteamworksPrefab;
	void Awake() 
	{
		if (Steamworks.Instance == null)
		{
			Instantiate(SteamworksPrefab);
		}
			
		if (Steamworks.bWantsSteam == true)
		{
			if (Steamworks.Init(28, 9, 2, AchievementManager.GetPlatformNamesArray(), AchievementManager.GetSteamStatIDNameArray(), AchievementManager.GetLeaderboardPlatformNamesArray()) == false)
			{
				Debug.Log("Steamworks init failed so we're quitting.");
				Application.Quit();
				return;
			}			
		}
	}

	void Update()
	{
		// The counter climbs from 0 to 3 over the first three Updates, so Title loads on the
		// fourth.
		if(stupidDelay > 2)
		{
			Application.LoadLevel("Title");			
		}
		else
		{
			stupidDelay ++;
		}
	}
}
