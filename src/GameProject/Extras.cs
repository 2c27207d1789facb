using UnityEngine;

// the title's Extras menu, which can also buy the expansion (see Stats.AwardPurchase)
public class Extras : MonoBehaviour
{
	public static Extras Instance;
	
	public GameObject storePopup;
	public BetterPanelManager panelManager;
	public GameObject titlePanel;
	
	void Awake()
	{
		Instance = this;
	}
	
	public void HighScores()
	{
		AchievementManager.ShowLeaderboards(AchievementManager.ELeaderboardNames.LEAD_GeneralScore, panelManager, name);
	}
}
