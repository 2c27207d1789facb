/*
 * Runs the end-of-game screens. GameOver.Start marks the game as played and checks the first
 * player's health. At zero it shows the tombstone, otherwise the scoring screen, and it logs stats
 * and adds achievement or skull progress on the way. EndTombstone shows the first player's name
 * and, two seconds of game time later, a popup. WriteEpitaph opens three text fields that Enter
 * steps through, and the third commits via EnterEpitaph, which stores and saves the grave in
 * Stats. Next, also reached by SkipEpitaph, activates the scoring object and hides the tombstone.
 */
using UnityEngine;
using System.Security.Cryptography;
using System.Linq;
using System;
using System.Collections.Generic;

public class EndTombstone : MonoBehaviour
{
	public GameObject	start;
	public SpriteText   hereLies;
	public GameObject	popup;
	public UITextField 		field1;
	public UITextField 		field2;
	public UITextField 		field3;
	public SpriteText	epitaph;
	public GameObject	doneButton;
	public GameObject	nextButton;
	/// <summary>
	/// Recorded in Awake so RepositionWhenTyping can switch back from typingPosition.
	/// </summary>
	private Vector3 startPosition;
	public Vector3 typingPosition;
	public GameObject	scoring;
	public AudioClip gameOverSound;
	
	private float lastTick;
	/// <summary>
	/// With lastTick taken at GameTime 10, the popup appears once GameTime passes 12.
	/// </summary>
	private float startDelay = 2f;
	
	void OnDestroy () {
		start = null;
		hereLies = null;
		popup = null;
		field1 = null;
		field2 = null;
		field3 = null;
		epitaph = null;
		doneButton = null;
		nextButton = null;
		scoring = null;
		gameOverSound = null;
	}
	
	// Use this for initialization
	void Awake ()
	{
		startPosition = transform.position;
		
		hereLies.Text = "Here lies\n" + Stats.players[0].playerName;
	
		start.SetActiveRecursively(true);
		lastTick = GameManager.GameTime;
		
		AudioManager.Instance.PlaySoundEffect(gameOverSound);
		
		doneButton.SetActiveRecursively(false);
	}
	
	void Update () {
		// Requiring the epitaph to be inactive stops the popup reopening after WriteEpitaph has
		// activated the epitaph.
		if(!popup.active && !epitaph.gameObject.active && lastTick+startDelay < GameManager.GameTime){
			popup.SetActiveRecursively(true);
		}
	}
	
	public void RepositionWhenTyping () {
		// Any focused UI object, not only these fields, moves the tombstone to the typing spot.
		if(UIManager.instance.FocusObject == null)
		{
			transform.position = startPosition;
		}
		else
		{
			transform.position = typingPosition;
		}
	}
	
	public void EnterEpitaph () {
		epitaph.Text = field1.Text + "\n" + field2.Text + "\n" + field3.Text;
		
		field1.gameObject.SetActiveRecursively(false);
		field2.gameObject.SetActiveRecursively(false);
		field3.gameObject.SetActiveRecursively(false);
		
		doneButton.SetActiveRecursively(false);
		nextButton.SetActiveRecursively(true);
	
		// The displayed epitaph was built before this, so only the stored and shared text has
		// tildes turned into dashes.
		field1.Text = field1.Text.Replace("~", "-");
		field2.Text = field2.Text.Replace("~", "-");
		field3.Text = field3.Text.Replace("~", "-");
		
		// Endless runs keep their own grave text and distance, so saving one mode leaves the other
		// mode's grave untouched.
		if(!Stats.Endless)
		{
			// Stored lines are joined with "&n&" instead of the newline used for display.
			Stats.MyGrave = "Here lies&n&" + Stats.players[0].playerName + "&n&" + field1.Text + "&n&" + field2.Text + "&n&" + field3.Text;
			Stats.MyGraveDistance = Stats.Distance;
			
			// Gathers the equipped parts and keeps one at random. The integer Random.Range
			// excludes its upper bound, so three parts give an index from 0 to 2. With no parts,
			// MyCarup keeps its previous value.
			List<CarUp> thelist = new List<CarUp>();
			if(Stats.FrontCarPart != null)
				thelist.Add(Stats.FrontCarPart);
			if(Stats.TopCarPart != null)
				thelist.Add(Stats.TopCarPart);
			if(Stats.BottomCarPart != null)
				thelist.Add(Stats.BottomCarPart);
			if(Stats.BackCarPart != null)
				thelist.Add(Stats.BackCarPart);
			if(Stats.MiscCarPart != null)
				thelist.Add(Stats.MiscCarPart);
			
			if(thelist.Count > 0)
				Stats.MyCarup = thelist[UnityEngine.Random.Range(0,thelist.Count)].name;
		}
		else
		{
			Stats.EndlessGrave = "Here lies&n&" + Stats.players[0].playerName + "&n&" + field1.Text + "&n&" + field2.Text + "&n&" + field3.Text;
			Stats.EndlessGraveDistance = Stats.Distance;		
		}
		
		Stats.SaveGrave();
	}
	
	/// <summary>
	/// Enter in each field hands focus to the next, and the third line commits the epitaph.
	/// </summary>
	public void Line1Enter()
	{
		UIManager.instance.FocusObject = field2;
		field1.Text = field1.Text.Replace("~", "-");
	}
	public void Line2Enter()
	{
		UIManager.instance.FocusObject = field3;
		field2.Text = field2.Text.Replace("~", "-");
	}
	public void Line3Enter()
	{
		EnterEpitaph();
		field3.Text = field3.Text.Replace("~", "-");
	}
	
	public void WriteEpitaph () {
		popup.SetActiveRecursively(false);
		
		field1.gameObject.SetActiveRecursively(true);
		field2.gameObject.SetActiveRecursively(true);
		field3.gameObject.SetActiveRecursively(true);
		doneButton.SetActiveRecursively(true);
		UIManager.instance.FocusObject = field1;

		epitaph.gameObject.active = true;
	}
	
	public void SkipEpitaph () {
		Next();
	}
	
	public void Next () {
		scoring.SetActiveRecursively(true);
		// Deactivating this object also stops its Update, so the popup timer ends here.
		gameObject.SetActiveRecursively(false);
	}
	
	public void Tweet () {
		// Joins the name and the three lines with " - ", URL-escapes the result and opens it as a
		// tweet intent in the browser.
		string tweet = "Here lies " + Stats.players[0].playerName + " - " + field1.Text + " - " + field2.Text + " - " + field3.Text + " #OrganTrail";

		Application.OpenURL("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL(tweet));
	}
}
////////////////////////////////////////////////////////////


public class GameOver : MonoBehaviour
{
	public GameObject endScoring;
	public GameObject endTombstone;
	void OnDestroy () {
		endScoring = null;
		endTombstone = null;
	}
	// Use this for initialization
	void Start ()
	{
		Stats.PlayedOnce = true;
		Stats.SavePlayedOnce();
		
		// Only health of exactly zero takes the losing path.
		if(Stats.players[0].health == 0)
		{
			endTombstone.active = true;
			Stats.LogPlayerStats(Stats.PlayerStatLogType.LOG_GameOverLose);
			
			if (Stats.players[0].infected)
			{
				AchievementManager.UpdateAchievementProgress(AchievementManager.EAchievementNames.ACH_LifeOtherSide, 1D);
			}
			
			SkullInfo.Instance.Increment(eSkull.End);
		}
		else
		{
			endScoring.SetActiveRecursively(true);
			Stats.LogPlayerStats(Stats.PlayerStatLogType.LOG_GameOverWin);
			
			if (Stats.Difficulty == 3 || Stats.Difficulty == 4)
			{
				AchievementManager.UpdateAchievementProgress(AchievementManager.EAchievementNames.ACH_TrueSurvivor, 1D);
			}
			
			// Counts members whose condition is not Dead; exactly one survivor earns progress.
			int surviveCount = 0;
			foreach (PartyMember p in Stats.players)
			{
				// Compares the lowercased name against three fixed strings. Each living match adds
				// progress separately.
				if (p.playerName.ToLower() == "george romer" || p.playerName.ToLower() == "georgeromero" || p.playerName.ToLower() == "romero")
				{
					if (p.condition != eCondition.Dead)
					{
						AchievementManager.UpdateAchievementProgress(AchievementManager.EAchievementNames.ACH_IKnowAGuy, 1D);
					}
				}
				
				if (p.condition != eCondition.Dead)
				{
					surviveCount++;
				}
			}
			
			if (surviveCount == 1)
			{
				AchievementManager.UpdateAchievementProgress(AchievementManager.EAchievementNames.ACH_ThereCanBeOnlyOne, 1D);
			}
			
			if (Stats.NoTrade)
			{
				AchievementManager.UpdateAchievementProgress(AchievementManager.EAchievementNames.ACH_TraderJoses, 1D);
			}
			if (Stats.NoMoney)
			{
				AchievementManager.UpdateAchievementProgress(AchievementManager.EAchievementNames.ACH_Penniless, 1D);
			}
			if (Stats.NoFood)
			{
				AchievementManager.UpdateAchievementProgress(AchievementManager.EAchievementNames.ACH_ScavengerPro, 1D);
			}
			
			Achievements.Instance.IncrementAchievement(AchievementManager.EAchievementNames.ACH_Marathon);
		}
		
		// The range is inclusive: 5200 counts, 5201 does not. It is checked after both the win and
		// the loss paths.
		if(Stats.Distance >= 5000 && Stats.Distance <= 5200)
			SkullInfo.Instance.Increment(eSkull.Finish_Between);
	}
}
