/*
 * Lists each player's name on a button, disables the buttons of dead players and refreshes the
 * health display. Choosing a button sets that player as GameManager.TargetPlayer and launches the
 * put-down combat.
 */
using UnityEngine;

public class KillPanel : MonoBehaviour
{
	public HealthBars			health = null;
	public GameObject 			menuPanel = null;
	public BTButton[]			button;
	
	void OnDestroy()
	{
		health = null;
		menuPanel = null;
		button = null;
	}	
	
	void OnEnable()
	{
	    UpdateDisplay();
	}
	
	public void UpdateDisplay()
	{
		// Indexes Stats.players by button index, so it assumes there are at least as many players
		// as buttons.
		for(int i = 0; i < button.Length; i++)
		{
			button[i].Text = Stats.players[i].playerName;
			if(Stats.players[i].condition == eCondition.Dead)
			{
				// Only disabled here, so a button stays disabled once its player has died.
				button[i].controlIsEnabled = false;
			}
		}
		health.UpdateHealthDisplay();
	}
	
	public void Button1()
	{
		KillScreen(0);
	}
	public void Button2()
	{
		KillScreen(1);
	}
	public void Button3()
	{
		KillScreen(2);
	}
	public void Button4()
	{
		KillScreen(3);
	}
	public void Button5()
	{
		KillScreen(4);
	}
			
	public void KillScreen(int i)
	{
		// The target is set before the combat is launched, so it is already in place when that
		// combat starts.
		GameManager.TargetPlayer = Stats.players[i];
		Stats.LaunchCombat(Stats.CombatTemplate.PutDownTemplate());
	}	
}
