/*
 * Shows the five active skull challenges. On enable it hides buttons for empty slots, clears every
 * highlight overlay, and selects the first skull unless all skulls are earned. SkullButton moves
 * the highlight and shows the chosen skull's description and progress. Back tells GPS the pause
 * menu closed, if GPS exists, and brings in returnPanel, which the opener sets.
 */
using UnityEngine;

public class SkullPanel : MonoBehaviour
{
	public BetterPanelManager mainPanelManager;
	public GameObject returnPanel;
	
	public BTButton[] buttons;
	public BTButton[] overlays;
	
	private int currentButton;
	
	public SpriteText description;
	public SpriteText progress;
	public SpriteText earned;

	private void OnEnable()
	{
		// Indexes 0..4 into ActiveSkulls, buttons and overlays, so each needs at least five
		// entries.
		for (int i = 0; i < 5; ++i)
		{
			if (SkullInfo.Instance.ActiveSkulls[i].type == eSkull.NULL)
			{
				buttons[i].gameObject.SetActiveRecursively(false);
			}
			
			overlays[i].gameObject.active = false;
		}

		int count = SkullInfo.Instance.GetSkullCount();
		// When every skull is earned, nothing is selected and the progress line is hidden.
		if (count == (int)eSkull.MAX_SKULL)
		{
			description.Text = "All skulls earned";
			progress.gameObject.active = false;
		}
		else
		{
			SkullButton(0);
		}
		earned.Text = "Skulls Earned: " + count;
	}
	
	public void SkullButton1()
	{
		SkullButton(0);
	}
	
	public void SkullButton2()
	{
		SkullButton(1);
	}
	
	public void SkullButton3()
	{
		SkullButton(2);
	}
	
	public void SkullButton4()
	{
		SkullButton(3);
	}
	
	public void SkullButton5()
	{
		SkullButton(4);
	}
	
	public void SkullButton(int index)
	{
		// Turns off the previous highlight first; currentButton starts at 0.
		overlays[currentButton].gameObject.active = false;
		currentButton = index;
		overlays[index].gameObject.active = true;
		
		description.Text = SkullInfo.Instance.ActiveSkulls[index].skull.text;
		progress.Text = "Progress: " +
						SkullInfo.Instance.ActiveSkulls[index].progress + "/" +
						SkullInfo.Instance.ActiveSkulls[index].skull.goal;
	}
	
	public void Back()
	{
		if (GPS.Instance != null)
		{
			GPS.Instance.PauseMenuClosed();
		}
		mainPanelManager.BringIn(returnPanel);
	}
}
