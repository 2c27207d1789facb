/*
 * Shows the medkit count, lets the player pick a party member to heal, and applies the medkit.
 * UpdateDisplay builds the message and turns each button on or off from Stats. Button1 to Button5
 * map to player slots 0 to 4 through UseMedkit. UseMedkit changes Stats, refreshes the health bars
 * and then calls UpdateDisplay again, so the buttons always match the new medkit count.
 */
using UnityEngine;

public class MedkitPanel : MonoBehaviour {
	public SpriteText message;
	public HealthBars health;
	public BTButton[] button;
	
	/// <summary>
	/// Health added per medkit, passed to ChangeHealth.
	/// </summary>
	int _medkitHeal = 30;
	
	void OnDestroy()
	{
		this.message = null;
		this.health = null;
		this.button = null;
	}
	
	void OnEnable() {
		UpdateDisplay();
	}
	
	public void UpdateDisplay() {
		string medkitText = string.Empty;
		if ( Stats.Medkit > 0 ) {
			medkitText = "\nApply a medkit to whom?";
		}
		message.Text = "You can apply medkits to wounded party members to restore health. Using a medkit will NOT cure bitten members of their infection. You have " + Stats.Medkit + " medkits remaining." + medkitText;
		
		// Button i is tied to Stats.players[i], so the button array must not be longer than the
		// player list.
		for ( int i = 0; i < button.Length; i++ ) {
			button[ i ].Text = Stats.players[ i ].playerName;
			// A button stays clickable only for a living member below exactly 100 health while at
			// least one medkit is left. This is the only guard against spending a medkit that does
			// not exist.
			if ( Stats.players[ i ].condition == eCondition.Dead || Stats.players[ i ].health == 100 || Stats.Medkit == 0 ) {
				button[ i ].controlIsEnabled = false;
			} else {
				button[ i ].controlIsEnabled = true;
			}
		}
	}
	
	public void Button1() {
		UseMedkit( 0 );
	}
	
	public void Button2() {
		UseMedkit( 1 );
	}
	
	public void Button3() {
		UseMedkit( 2 );
	}
	
	public void Button4() {
		UseMedkit( 3 );
	}
	
	public void Button5() {
		UseMedkit( 4 );
	}
	
	/// <summary>
	/// There is no check on Stats.Medkit here; the method relies on UpdateDisplay having disabled
	/// the buttons at zero.
	/// </summary>
	public void UseMedkit( int i ) {
		Stats.players[ i ].ChangeHealth( _medkitHeal );
		health.UpdateHealthDisplay();
		
		Stats.Medkit--;
		
		// Redrawing after the decrement disables every button as soon as the count reaches 0, and
		// disables the healed member's button if they are now at 100.
		UpdateDisplay();
		
		Achievements.Instance.IncrementAchievement( AchievementManager.EAchievementNames.ACH_Medic );
	}
}
