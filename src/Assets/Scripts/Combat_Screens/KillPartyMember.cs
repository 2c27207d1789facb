/*
 * A close-encounter variant in which the player shoots a party member, GameManager.TargetPlayer.
 * OnEnable picks the upright or passed-out sprite. While the kill has not happened, outside the
 * tutorial and outside a conversation, Update shows a back-out button after 10 seconds. HitTarget
 * plays the hit animation. Outside the tutorial and any conversation, it also awards achievements
 * and skull counts and kills the target. Finish shows the buttons and message and then clears
 * TargetPlayer, so later steps must not read it. DoneButton restores the tutorial party when
 * needed, saves and transitions.
 */
using UnityEngine;

public class KillPartyMember : CloseEncounter 
{
	//This sets the moving part of the players sprite
	public GameObject partyMember;
	public GameObject partyMemberIncap;
	public GameObject pussButton;
	public GameObject doneButton; //sets the done button once the shooting is complete
	public GameObject killText;
	/// <summary>
	/// Seconds spent aiming without killing, accumulated in CheckPussOut.
	/// </summary>
	float pussOut = 0;
	string animToPlay;
	public GameObject tweetButton;

	public override void OnDestroy() {
		base.OnDestroy();
		partyMember = null;
		partyMemberIncap = null;
		pussButton = null;
		doneButton = null;
		killText = null;
	}

	public override void Awake()
	{
		base.Awake();
		if(Stats.CurrentCombatTemplate.CombatType != LevelManager.CombatTypeOverride.Combat_KillPartyMember)
		{
			gameObject.SetActiveRecursively(false);
			return;
		}
	}

	public override void OnEnable()
	{
		base.OnEnable();
		pussButton.SetActiveRecursively(false);
		doneButton.SetActiveRecursively(false);
		tweetButton.SetActiveRecursively(false);
		killText.active = false;

		// The passed-out sprite is used only when the target is passed out and no conversation is
		// active. In every other case the upright sprite is shown.
		if(GameManager.TargetPlayer.condition != eCondition.PassedOut || !string.IsNullOrEmpty(GameManager.convGoTo))
		{
			partyMemberIncap.SetActiveRecursively(false);
			targetSprite = partyMember.GetComponent<PackedSprite>();

		}
		else
		{
			partyMember.SetActiveRecursively(false);
			targetSprite = partyMemberIncap.GetComponent<PackedSprite>();
		}
		if (Stats.bTutorial || !string.IsNullOrEmpty(GameManager.convGoTo)) //don't show the ammo text during the tutorial
		{
			ammoText.gameObject.SetActiveRecursively(false);
		}
	}

	public override void Update()
	{
		base.Update();
		CheckPussOut();
	}

	public void CheckPussOut()
	{
		if(!bKilled && !Stats.bTutorial && string.IsNullOrEmpty(GameManager.convGoTo))
		{
			// Time.deltaTime adds real seconds. Once past 10, the button is shown on every later
			// frame until a kill hides it.
			pussOut += Time.deltaTime;
			if(pussOut > 10)
			{
				pussButton.SetActiveRecursively(true);
			}
		}
		else if (bKilled)
		{
			pussButton.SetActiveRecursively(false);
		}
	}

	public override void HitTarget()
	{
		targetSprite.PlayAnim(animToPlay);
		AudioManager.Instance.PlaySoundEffect(killSound);
		bKilled = true;
		// Achievements, skulls and the actual death happen only outside the tutorial and any
		// conversation. In those cases only the animation plays.
		if(!Stats.bTutorial && string.IsNullOrEmpty(GameManager.convGoTo))
		{
			if(GameManager.TargetPlayer.condition == eCondition.Normal 
			   && !GameManager.TargetPlayer.infected)
				Achievements.Instance.IncrementAchievement(AchievementManager.EAchievementNames.ACH_TheLoner); //this killed a normal human while they were by themself
			    
			if(GameManager.TargetPlayer.infected)
			AchievementManager.UpdateAchievementProgress(AchievementManager.EAchievementNames.ACH_MakeTheCall,1);

			if(GameManager.TargetPlayer.playerName.ToLower() == "quavivo" && Stats.Distance < 230)
			{
				AchievementManager.UpdateAchievementProgress(AchievementManager.EAchievementNames.ACH_NightLivingDev,1);
			}
			if(GameManager.TargetPlayer.infected)
			{
				SkullInfo.Instance.Increment(eSkull.Kill_Infected);
			}
			if(GameManager.TargetPlayer.condition == eCondition.PassedOut)
			{
				SkullInfo.Instance.Increment(eSkull.Kill_Incapped);
			}
			GameManager.TargetPlayer.Kill();
		}
	}

	/// <summary>
	/// Counts the achievement, then leaves through DoneButton without firing.
	/// </summary>
	public void CantDoIt()
	{
		AchievementManager.UpdateAchievementProgress(AchievementManager.EAchievementNames.ACH_ICantDoIt,1);
		DoneButton();
	}
	
	public override void Finish()
	{
		doneButton.SetActiveRecursively(true);
		tweetButton.SetActiveRecursively(true);

		reloading.gameObject.SetActiveRecursively(false);
		CanShoot = false;
		// With no conversation, the kill message is shown. A conversation target of "Done" is
		// cleared, and any other conversation target is left as it is.
		if(string.IsNullOrEmpty(GameManager.convGoTo)){
			killText.GetComponent<SpriteText>().Text = Stats.players[0].playerName+" put down "+GameManager.TargetPlayer.playerName+".";
			killText.active = true;
		}
		else if(GameManager.convGoTo == "Done")
			GameManager.convGoTo = string.Empty;

		GameManager.TargetPlayer = null;
	}

	public void DoneButton()
	{
		// Ends the tutorial. It restores the second player's stored name and clears its infection,
		// then sets players 1 to 4 to Healthy with 100 health.
		if(Stats.bTutorial)
		{
			Stats.bTutorial = false;
			Stats.players[1].playerName = Stats.StoredTutorialPlayerName;
			Stats.players[1].infected = false;
			for(int i = 1; i < 5;i++)
			{
				Stats.players[i].condition = eCondition.Healthy;
				Stats.players[i].health = 100;
			}
			GameManager.AtCity = false;
		}

		Stats.CurrentCombat = string.Empty;
		Stats.Save();
		GameManager.Transition(returnLevel);
	}

	/// <summary>
	/// Each hit area selects the animation of the same name. HitTarget later plays it.
	/// </summary>
	public override void HitSignal(CloseEncounterHitBox.eHitArea hitArea)
	{
		switch (hitArea)
		{
		case CloseEncounterHitBox.eHitArea.Head:
			animToPlay = "Head";
			break;
		case CloseEncounterHitBox.eHitArea.Torso:
			animToPlay = "Torso";
			break;
		case CloseEncounterHitBox.eHitArea.Junk:
			animToPlay = "Junk";
			break;
		case CloseEncounterHitBox.eHitArea.Legs:
			animToPlay = "Legs";
			break;
		}
		bHit = true;
		
	}

	public void Tweet()
	{
		// Reads the text set in Finish, since TargetPlayer is null by then.
		string postMessage = killText.GetComponent<SpriteText>().Text + " #OrganTrail";
		Application.OpenURL("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL(postMessage));
	}
}
