/*
 * A close-encounter variant for hostage combat, where one shot decides the outcome. Awake switches
 * the object off unless the current combat is a hostage combat. HitSignal records the animation
 * and message for the hit area, and HitTarget plays that animation. Finish shows the Done and
 * Tweet buttons along with the message. DoneButton clears the current combat, saves and leaves.
 * Tweet opens a Twitter post with the message.
 */
using UnityEngine;

public class Hostage : CloseEncounter 
{
	public GameObject killText;
	string animToPlay;
	public GameObject doneButton;
	string killMessage;
	public GameObject tweetButton;

	public override void OnDestroy() {
		base.OnDestroy();
		killText = null;
		doneButton = null;
		tweetButton = null;
	}

	public override void Awake()
	{
		base.Awake();
		// The early return skips the rest of setup for objects deactivated here.
		if(Stats.CurrentCombatTemplate.CombatType != LevelManager.CombatTypeOverride.Combat_Hostage)
		{
			gameObject.SetActiveRecursively(false);
			return;
		}

		// finishTime is set to 2 and the ammo readout is hidden.
		finishTime = 2;
		ammoText.gameObject.SetActiveRecursively(false);
	}

	public override void OnEnable()
	{
		base.OnEnable();
		doneButton.SetActiveRecursively(false);
		tweetButton.SetActiveRecursively(false);
	}

	public override void HitTarget()
	{
		targetSprite.PlayAnim(animToPlay);
		AudioManager.Instance.PlaySoundEffect(killSound);
		bKilled = true;
	}
	
	public override void Finish()
	{
		doneButton.SetActiveRecursively(true);
		tweetButton.SetActiveRecursively(true);
		reloading.gameObject.SetActiveRecursively(false);
		CanShoot = false;
		killText.GetComponent<SpriteText>().Text = killMessage;
	}
	
	public void DoneButton()
	{
		Stats.CurrentCombat = string.Empty;
		Stats.Save();
		GameManager.Transition(returnLevel);
	}

	/// <summary>
	/// delay == -1 marks that no shot has been fired. Setting delay to 0 and CanShoot to false
	/// blocks any further shots. The force uses the negated bulletSpeed scaled by 100, so the
	/// bullet travels opposite to ShootDirection.
	/// </summary>
	public override void DoShoot(Vector3 shootStart)
	{
		if(delay == -1) //only allow one shot per round
		{
			bullet = (GameObject) Instantiate(bulletPrefab, shootStart, Quaternion.identity);
			bullet.rigidbody.AddForce(new Vector3(ShootDirection.x*(-bulletSpeed*100),ShootDirection.y*(-bulletSpeed*100), 0));
			AudioManager.Instance.PlaySoundEffect(shootSound);
			delay = 0;
			CanShoot = false;
		}
	}
	
	/// <summary>
	/// A head hit saves the hostage and counts a bandit kill. Torso and junk hits kill
	/// GameManager.TargetPlayer, with their own message and animation.
	/// </summary>
	public override void HitSignal(CloseEncounterHitBox.eHitArea hitArea)
	{
		switch (hitArea)
		{
		case CloseEncounterHitBox.eHitArea.Head:
			animToPlay = "Hit";
			killMessage = Stats.players[0].playerName + " saved " + GameManager.TargetPlayer.playerName +".";
			SkullInfo.Instance.Increment(eSkull.Kill_Bandits);
			break;
		case CloseEncounterHitBox.eHitArea.Torso:
			animToPlay = "Friend";
			killMessage = Stats.players[0].playerName + " accidentally shot " + GameManager.TargetPlayer.playerName +".";
			GameManager.TargetPlayer.Kill();
			SkullInfo.Instance.Increment(eSkull.Shoot_Hostage);
			break;
		case CloseEncounterHitBox.eHitArea.Junk:
			animToPlay = "Miss";
			killMessage = Stats.players[0].playerName + " missed the shot.";
			AudioManager.Instance.PlaySoundEffect(shootSound);
			GameManager.TargetPlayer.Kill();
			break;
		}
		bHit = true;
	}

	public void Tweet()
	{
		string postMessage = killMessage + " #OrganTrail";
		Application.OpenURL("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL(postMessage));
	}
}
