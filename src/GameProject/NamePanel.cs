using UnityEngine;

public class NamePanel : MonoBehaviour
{
	public UITextField[] names;
	
	void OnDestroy()
	{
		names = null;
	}
	
	public void Easy()
	{
		Stats.SetDifficultyEasy();
	}
	
	public void Medium()
	{
		Stats.SetDifficultyMedium();
	}
	
	public void Hard()
	{
		Stats.SetDifficultyHard();
	}
	
	public void Harder()
	{
		Stats.SetDifficultyHarder();
	}
	
	public void Tutorial()
	{
		NameParty();
		Stats.TutorialState = Stats.eTutorialState.TUT_RestStart;
		Stats.LaunchCombat(Stats.CombatTemplate.TutorialDefendTemplate());
	}
	
	public void SkipTutorial()
	{
		NameParty();
		Stats.TutorialState = Stats.eTutorialState.TUT_Done;
		Stats.Save();
		GameManager.Transition("Inventory");
	}
	
	void NameParty()
	{
		foreach(UITextField field in names)
		{
			Stats.NewPlayer(field.Text);
		}
	}
}
