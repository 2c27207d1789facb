using UnityEngine;

// The Tombstone scene (RoadPopupPrompt.Yes): your own grave from an earlier game, with the car part buried with it,
// or a random roadside grave; then back to the road.
public class Tombstone : MonoBehaviour
{
	public SpriteText epitaph;
	public SpriteText message;
	
	void OnDestroy()
	{
		epitaph = null;
		message = null;
	}
	
	void Start()
	{
		if (!Stats.Endless && Stats.MyGraveDistance != 0 && Stats.MyGraveDistance <= Stats.Distance + Stats.PaceSpeed())
		{
			epitaph.Text = Stats.MyGrave.Replace("&n&", "\n");
			if (!string.IsNullOrEmpty(Stats.MyCarup))
			{
				message.Text = "Your old " + Stats.MyCarup + " lies by the grave. You take it.";
				Stats.AttemptGiveCarUpgrade(Stats.GetCarUpgrade(Stats.MyCarup));
			}
			Stats.MyGrave = string.Empty;
			Stats.MyGraveDistance = 0;
			Stats.MyCarup = string.Empty;
			Stats.SaveGrave();
			Achievements.Instance.IncrementAchievement(AchievementManager.EAchievementNames.ACH_DejaVu);
		}
		else if (Stats.Endless && Stats.EndlessGraveDistance != 0 && Stats.EndlessGraveDistance <= Stats.Distance + Stats.PaceSpeed())
		{
			epitaph.Text = Stats.EndlessGrave.Replace("&n&", "\n");
			Stats.EndlessGrave = string.Empty;
			Stats.EndlessGraveDistance = 0;
			Stats.SaveGrave();
			Achievements.Instance.IncrementAchievement(AchievementManager.EAchievementNames.ACH_DejaVu);
		}
		else
		{
			epitaph.Text = Epitaphs.Instance.GetEpitaph(Epitaphs.Instance.GetRandom());
		}
	}
	
	public void Leave()
	{
		GameManager.Transition("Road");
	}
}
