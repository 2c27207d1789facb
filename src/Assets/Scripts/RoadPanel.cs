/*
 * Runs the on-road screen. On enable it hides the menu, stats and pause buttons during the
 * tutorial, marks GameManager.OnRoad, stamps GPS's LastMove if it is unset, refreshes the health
 * bars, and hides the skull button outside Endless mode. MenuButton asks GPS to stop and starts a
 * dot animation on the menu button. The animation runs until OpenMenu clears GPS's Stopping flag,
 * restores the "Stop" label and moves to the menu panel. The pause and skull buttons bring in the
 * pause panel and then a sub-panel inside it.
 */
using UnityEngine;

public class RoadPanel : MonoBehaviour
{
	public  HealthBars healthBars;
	public StatDisplay statDisplay;
	
	public BetterPanelManager MainPanelManager;
	public GameObject menuPanel;
	
	public GameObject pauseButton;
	public GameObject pausePanel;
	public GameObject skullButton;
	public BetterPanelManager pausePanelManager;
	public GameObject pauseMenuPanel;
	public GameObject skullPanel;
	
	public UIButton menuButton;
	public GameObject statsButton;
	/// <summary>
	/// True from WantToOpenMenu until OpenMenu; Update animates the label only while this is set.
	/// </summary>
	private bool _animateMenuButton = false;
	/// <summary>
	/// Game-time seconds between label frames; _ambLast holds the time of the last change.
	/// </summary>
	private float _ambDelay = 0.2f;
	private float _ambLast = 0.0f;
	
	
	#region DELETE
	private void OnDestroy()
	{
		// For Mono garbage collection, ignore in Unity
		healthBars = null;
		statDisplay = null;
		
		MainPanelManager = null;
		menuPanel = null;
		
		pauseButton = null;
		pausePanel = null;
		pausePanelManager = null;
		pauseMenuPanel = null;
		
		menuButton = null;
		statsButton = null;
	}
	#endregion
	
	private void OnEnable()
	{
		if (Stats.bTutorial)
		{
			menuButton.gameObject.SetActiveRecursively(false);
			statsButton.SetActiveRecursively(false);
			pauseButton.SetActiveRecursively(false);	
		}
		
		GameManager.OnRoad = true;
		
		// Stupid optimization for each entry to OnRoad screen
		if (GPS.Instance != null && GPS.Instance.LastMove == -1.0f)
		{
			GPS.Instance.LastMove = GameManager.GameTime;
		}
		
		GameManager.LogToPlayerPrefs("Pre update health display");
		healthBars.UpdateHealthDisplay();
		GameManager.LogToPlayerPrefs("Post update health display");
		if(!Stats.Endless)
		{
			skullButton.active = false;
		}
	}
	
	private void OnDisable()
	{
		// OnRoad stays true only while this panel is enabled.
		GameManager.OnRoad = false;
	}
	
	public void MenuButton()
	{
		GPS.Instance.AskToStop();
		WantToOpenMenu();
	}
	
	// The player has confirmed to stop, finish timeout, and open menu panel
	public void OpenMenu()
	{
		GameManager.LogToPlayerPrefs("Opening roadpanel menu");
		GPS.Instance.Stopping = false;
		menuButton.Text = "Stop";
		_animateMenuButton = false;
		GameManager.Transition(MainPanelManager, menuPanel);
		
		SkullInfo.Instance.ResetProgress(eSkull.Travel_No_Stop);
	}
	
	public void PauseButton()
	{
		MainPanelManager.BringIn(pausePanel);
		pausePanelManager.BringIn(pauseMenuPanel);
	}
	
	public void SkullButton()
	{
		MainPanelManager.BringIn(pausePanel);
		pausePanelManager.BringIn(skullPanel);
		// Lets SkullPanel.Back bring this panel back.
		skullPanel.GetComponent<SkullPanel>().returnPanel = this.gameObject;
	}
	
	public void WantToOpenMenu()
	{
		_animateMenuButton = true;
		_ambLast = GameManager.GameTime;
		menuButton.Text = "...";
	}
	
	private void Update()
	{
		// Cycles "." to ".." to "..." to "...." and back to "."; any other text, such as "Stop",
		// becomes ".". WantToOpenMenu starts at "...", so the first step shows "....".
		if (_animateMenuButton && (_ambLast + _ambDelay) < (GameManager.GameTime))
		{
			switch(menuButton.Text)
			{
			case ".":
				menuButton.Text = "..";
				_ambLast = GameManager.GameTime;
				break;
			case "..":
				menuButton.Text = "...";
				_ambLast = GameManager.GameTime;
				break;
			case "...":
				menuButton.Text = "....";
				_ambLast = GameManager.GameTime;
				break;
			case "....":
				menuButton.Text = ".";
				_ambLast = GameManager.GameTime;
				break;
			default:
				menuButton.Text = ".";
				_ambLast = GameManager.GameTime;
				break;
			}
		}
	}

	
	public void UpdateDisplay()
	{
		// Only the active display is refreshed, and the health bars are checked first.
		if (healthBars.gameObject.active)
		{
			healthBars.UpdateHealthDisplay();
		}
		else if (statDisplay.gameObject.active)
		{
			statDisplay.UpdateStatDisplay();
		}
	}
}
