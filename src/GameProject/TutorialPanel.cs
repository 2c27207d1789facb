/*
 * Buttons that start tutorial fights: the ferry travel fight, and the put-down fight aimed at the
 * second member.
 */
using UnityEngine;

public class TutorialPanel : MonoBehaviour
{
	public void Ferry()
	{
		Stats.TutorialState = Stats.eTutorialState.TUT_FerryIntro2;
		Stats.LaunchCombat(Stats.CombatTemplate.TutorialTravelTemplate());
	}
	
	public void PutDown()
	{
		GameManager.TargetPlayer = Stats.players[1];
		Stats.LaunchCombat(Stats.CombatTemplate.PutDownTemplate());
	}
}
