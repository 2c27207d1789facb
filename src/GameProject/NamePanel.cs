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
	
	// an endless run never plays the story tutorial (as TitlePanel.LoadGame restarts one found in it): on to its supplies
	public void Tutorial()
	{
		if(Stats.Endless)
		{
			SkipTutorial();
			return;
		}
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
