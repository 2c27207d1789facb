/*
 * Runs the title screen. Awake pushes three layered images down by growing offsets and hides the
 * menu buttons, and Update eases the images back, then shows a brief flash and the buttons.
 * LoadGame restores the save and resumes at a tutorial checkpoint, an unfinished combat or the
 * road. The new-game prompts ask for confirmation through TitlePopup when a save exists. NewGame
 * and NewEndless reset Stats before bringing in the next panel, and Instance exposes the most
 * recently awakened panel to other code.
 */
using UnityEngine;

public class TitlePanel : MonoBehaviour
{
	/// <summary>
	/// Set in Awake and never cleared, so it refers to the last TitlePanel that woke.
	/// </summary>
	private static TitlePanel instance;

	public BetterPanelManager panelManager;
	
	public GameObject nextPanel;

	public GameObject loadoutPanel;
	public GameObject expansionPanel;

	public UIButton ContinueButton;
	public UIButton EndlessButton;

	public GameObject newGamePopup;
	public GameObject swarmPopup;
	public GameObject storePopup;

	public AudioClip tutorialMusic;
	public GameObject tutorialPanel1;
	public GameObject tutorialPanel2;
	public GameObject tutorialPanel3;
	public GameObject tutorialPanel4;

	public GameObject Buttons;
	public GameObject quitButton;

	public GameObject frontImage;
	public GameObject middleImage;
	public GameObject backImage;

	private Vector3 frontEndPos;
	private Vector3 middleEndPos;
	private Vector3 backEndPos;

	public GameObject flash;
	public bool hasFlashed = false;
	public float flashTime = 0.1f;
	public float flashStart = 0.1f;

	private float slideSpeed;


	#region Properties

	public static TitlePanel Instance
	{
		get
		{
			return instance;
		}
	}

	#endregion

	void OnDestroy()
	{
		panelManager = null;
		nextPanel = null;
		ContinueButton = null;
		newGamePopup = null;
		tutorialMusic = null;
		tutorialPanel1 = null;
		tutorialPanel2 = null;
		tutorialPanel3 = null;
		tutorialPanel4 = null;
		Buttons = null;
		frontImage = null;
		middleImage = null;
		backImage = null;
		flash = null;
	}

    // Use this for initialization
    void Awake()
    {
		instance = this;
		
		Buttons.SetActiveRecursively(false);
		
		flash.active = false;
		
		if(Stats.Halloween)
		{
			frontImage.GetComponent<PackedSprite>().PlayAnim("Halloween");
			middleImage.GetComponent<PackedSprite>().PlayAnim("Halloween");
		}
		
		if(Stats.bOwnsEndlessExpansion)
		{
			EndlessButton.Text = "Endless Mode";
		}
		else
		{
			EndlessButton.Text = "Get Expansion";
		}
		
		// The inspector positions are the end points of the slide; each layer starts lower the
		// further back it is, by 300, 600 and 900 units.
		frontEndPos = frontImage.transform.position;
		middleEndPos = middleImage.transform.position;
		backEndPos = backImage.transform.position;
		
		frontImage.transform.position = frontEndPos-new Vector3 (0, 300, 0);
		middleImage.transform.position = middleEndPos-new Vector3(0, 600, 0);
		backImage.transform.position = backEndPos-new Vector3(0, 900, 0);
		
		// The lerp factor per frame is deltaTime * 6, about 0.1 at 60 fps, which closes roughly a
		// tenth of the remaining gap each frame; the back layer's 900-unit gap drops under 5 after
		// about 50 frames.
		slideSpeed = 6.0f;
    }
	
	void OnEnable() 
	{
		flash.active = false;
	}

    void Update()
    {
		// Once hasFlashed is set, nothing here runs again, and the layers stay wherever the lerp
		// left them near their end points.
		if(!hasFlashed)
		{
			// Inactive buttons mark the slide phase; activating them below switches to the flash
			// phase.
			if(!Buttons.active)
			{
				frontImage.transform.position = Vector3.Lerp(frontImage.transform.position, frontEndPos, Time.deltaTime*slideSpeed);
				middleImage.transform.position = Vector3.Lerp(middleImage.transform.position, middleEndPos, Time.deltaTime*slideSpeed);
				backImage.transform.position = Vector3.Lerp(backImage.transform.position, backEndPos, Time.deltaTime*slideSpeed);
				
				// Only the back layer is checked because every layer shrinks its gap by the same
				// factor, and the back one starts farthest away, so the others are already closer.
				if(Vector3.Distance(backImage.transform.position, backEndPos) < 5f)
				{
					flash.active = true;
					flashStart = GameManager.GameTime;
					Buttons.SetActiveRecursively(true);
					
					// Continue is enabled only here and only when a save exists; PromptNewGame
					// reads its enabled state to decide whether to warn before overwriting.
					if(Stats.HasSavegame())
					{
						ContinueButton.controlIsEnabled = true;
						ContinueButton.GetComponentInChildren<SpriteText>().Color = Color.white;
					}
				}
			}
			else
			{
				// The flash stays visible for flashTime of game time after flashStart, which is
				// 0.1 by default.
				if(flashStart+flashTime < GameManager.GameTime)
				{
					flash.active = false;
					hasFlashed = true;
				}
			}
		}
    }
	
	public void LoadGame()
	{
		AchievementManager.Init();
		
		Stats.Load();
		
		// A save still in the tutorial resumes it; otherwise an interrupted combat is relaunched
		// by name, and failing that the road scene loads.
		if(Stats.bTutorial)
		{
			if(!Stats.Endless)
			{
				AudioManager.Instance.PlayMusic(tutorialMusic);

				// Most states rewind to the start of their tutorial section and save, so an
				// interrupted run restarts that section instead of resuming a partial step.
				switch(Stats.TutorialState)
				{
					case Stats.eTutorialState.TUT_Done:
						panelManager.BringIn(nextPanel);
						break;
					case Stats.eTutorialState.TUT_RestIntro:
					case Stats.eTutorialState.TUT_RestStart:
					case Stats.eTutorialState.TUT_RestMiddle:
					case Stats.eTutorialState.TUT_RestEnd:
					case Stats.eTutorialState.TUT_ScavengeIntro:
					case Stats.eTutorialState.TUT_ScavengeStart:
					case Stats.eTutorialState.TUT_ScavengeEnd:
					case Stats.eTutorialState.TUT_CombatIntro:

						// Any rest, scavenge or combat-intro state rewinds to TUT_RestStart.
						Stats.TutorialState = Stats.eTutorialState.TUT_RestStart;
						Stats.Save();
						panelManager.BringIn(nextPanel);
						break;
					case Stats.eTutorialState.TUT_FerryIntro:
						panelManager.BringIn(tutorialPanel1);
						break;
					case Stats.eTutorialState.TUT_FerryIntro2:
						Stats.LaunchCombat(Stats.CombatTemplate.TutorialTravelTemplate(0, 0, 12, 0, 0, 0, 0, 5f, 35f, 0.0f, 5f, 35f, 1.5f, Stats.LocationType.LOC_City, "TutorialTravelTemplate"));
						break;
					case Stats.eTutorialState.TUT_FerryStart:
					case Stats.eTutorialState.TUT_FerryUseKit:
					case Stats.eTutorialState.TUT_FerryReset:
					case Stats.eTutorialState.TUT_FerryEnd:
						Stats.TutorialState = Stats.eTutorialState.TUT_FerryStart;
						// The ferry section replays from TUT_FerryStart with players[1] restored
						// to full health, Healthy and uninfected before saving; players must hold
						// at least two entries.
						Stats.players[1].health = 100;
						Stats.players[1].condition = eCondition.Healthy;
						Stats.players[1].infected = false;
						Stats.Save();
						panelManager.BringIn(tutorialPanel2);
						break;
					// Both resource states restart at TUT_ResourceIntro, while TUT_ResourceEnd,
					// which InvOkay writes when resources are confirmed, goes straight to the last
					// tutorial panel.
					case Stats.eTutorialState.TUT_ResourceIntro:
					case Stats.eTutorialState.TUT_ResourceStart:
						Stats.TutorialState = Stats.eTutorialState.TUT_ResourceIntro;
						Stats.Save();
						panelManager.BringIn(tutorialPanel3);
						break;
					case Stats.eTutorialState.TUT_ResourceEnd:
						panelManager.BringIn(tutorialPanel4);
						break;
				}
			}
			else
			{
				// A tutorial-flagged save in endless mode skips the tutorial and starts a fresh
				// endless run, resetting Stats.
				NewEndless();
			}
		}
		else if(!string.IsNullOrEmpty(Stats.CurrentCombat))
		{
			Stats.LaunchCombat(Stats.CurrentCombat);
		}
		else
		{
			GameManager.Transition ("Road");
		}
	}
	
	public void PromptNewGame()
	{
		// An enabled Continue button stands for an existing save, so the popup asks before NewGame
		// overwrites it; without a save the game starts directly.
		if(ContinueButton.controlIsEnabled)
		{
			newGamePopup.SetActiveRecursively(true);
			newGamePopup.GetComponent<TitlePopup>().bEndlessPrompt = false;
		}
		else
		{
			NewGame();
		}
	}
	
	public void PromptNewGameEndless()
	{
		// Without the expansion, the endless button opens the expansion panel instead, matching
		// the "Get Expansion" label set in Awake.
		if(Stats.bOwnsEndlessExpansion)
		{
			if(ContinueButton.controlIsEnabled)
			{
				newGamePopup.SetActiveRecursively(true);
				newGamePopup.GetComponent<TitlePopup>().bEndlessPrompt = true;
			}
			else
			{
				NewEndless();
			}
		}
		else
		{
			panelManager.BringIn(expansionPanel);
		}
		
	}
	
	public void UpdateEndlessText()
	{
		EndlessButton.Text = "Endless Mode";
	}
	
	public void NewGame()
	{
		InitAchievements();
		
		Stats.ResetForNewGame();
		
		panelManager.BringIn(nextPanel);
	}
	
	public void NewEndless()
	{
		InitAchievements();
		
		Stats.ResetForNewGame();
		
		Stats.SetDifficultyHard();
		
		// Save runs after the reset and the hard difficulty while Endless is still false;
		// SaveEndless runs only after Endless is set.
		Stats.Save();
		Stats.Endless = true;
		Stats.SaveEndless();
		
		panelManager.BringIn(loadoutPanel);
	}
	
	public void InitAchievements()
	{
		AchievementManager.Init();
	}
	
	//-----------------DEBUG BUTTON-------------------
	public void DebugButton()
	{
		GameManager.OpenDebug();
	}
	
	//----------------OPTIONS BUTTON-------------------
	public void Options()
	{
		// Passes this object's name along with the panel manager to the options screen.
		GameManager.OpenOptions(panelManager, name);
	}
	
	//----------------QUIT BUTTON-------------------
	public void Quit()
	{		
		UnityEngine.Application.Quit();
	}
	
	public void BuyExpansion()
	{
		storePopup.SetActiveRecursively(true);
		
		// The store popup is shown before the purchase request is made.
		IAPManager.BuyProduct(IAPManager.EProductNames.IAP_Endless);
	}
}
