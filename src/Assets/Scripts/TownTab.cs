/*
 * When enabled, hides this town tab unless the party is at a city landmark, swapping the town
 * panel out for the party panel. Otherwise, if GameManager.SetTown is raised, it clears the flag
 * and opens the town panel with a Leave label.
 */
using UnityEngine;

public class TownTab : MonoBehaviour 
{
	public BetterPanelManager menuPanelManager;
	public GameObject townPanel;
	public GameObject partyPanel;
	
	public SpriteText backText;

	void OnDestroy()
	{
		menuPanelManager = null;
		townPanel = null;
		partyPanel = null;
		backText = null;
	}
	
	void OnEnable()
	{
		if(GPS.Instance != null)
		{
			if(!GameManager.AtCity || !GPS.Instance.AtLandmark() || Stats.LocationState == 4)
			{
				if( menuPanelManager.activePanel == townPanel)
					menuPanelManager.BringIn(partyPanel);
				
				gameObject.SetActiveRecursively(false);
				backText.Text = "Back";
			}
			else if(GameManager.SetTown)
			{
				GameManager.SetTown = false;
				menuPanelManager.BringIn(townPanel);
				backText.Text = "Leave";
			}
		}
	}
}
