/*
 * Player base holding objective counters and the control mode. Collecting items, dropping off fuel
 * and killing enemies decrement or increment counters and end the level as a win when an objective
 * is met; KillPlayer ends it as a loss and increments an achievement. Killing enemies also
 * advances the tutorial through its rest and scavenge states. CanCarry reports room for fuel, but
 * PickupFuel does not check it itself.
 */
using UnityEngine;

public class PlayerObject : MovingCollidableObject
{
	#region PlayerObject Variables
	public int ItemsToCollect;
	public int EnemiesToKill;
	public int EnemiesKilled;
	
#region Extra Encapsulation
	public enum ControlMode
	{
		Control_Full,
		Control_Shootout,
		Control_Turret,
		Control_Car
	};
	public ControlMode controlMode;
#endregion
	
	public bool bPullBack;
	
	public bool bUseAccum;
	
	public bool godMode;
	
	public bool bAiming;
	
	public int carryingFuel;
#endregion
	
	// Use this for initialization
	// Empty virtual functions are to force code readers to
	// Pay attention to the intended use of the function.
	virtual public void KillPlayer()
	{
		LevelManager.GameOver( false );
		Achievements.Instance.IncrementAchievement(AchievementManager.EAchievementNames.ACH_ZombieChewToy);
	}
	
	// ITEM
	public void PickupItem( Pickup Item )
	{
		Debug.Log( "Picked up item with type:" );
		Debug.Log( Item.Type );
		
		bCanLeaveCollision = true;
		
		Item.UseItem();
		
		ItemsToCollect--;
		
		// Checked for equality only, so a count already at or below zero before the decrement does
		// not end the level.
		if( ItemsToCollect == 0 )
		{
			LevelManager.GameOver( true );
		}
	}
	
	public void PickupFuel( ) {
		bCanLeaveCollision = true;
		carryingFuel++;
		LevelManager.SetFuelDisplay(carryingFuel);
	}
	
	public void DropOffFuel() {
		// Moves every carried fuel unit into the objective: carrying 2 with ItemsToCollect 5
		// leaves 3.
		while(carryingFuel > 0)
		{
			carryingFuel--;
			ItemsToCollect--;
		}
		LevelManager.SetFuelDisplay(carryingFuel);
		if( ItemsToCollect == 0 )
		{
			LevelManager.GameOver( true );
		}
	}
	
	public bool CanCarry() {
		// Room for fuel means fewer than two units carried.
		return carryingFuel < 2;
	}
	
	// KILL
	public void EnemyKilled()
	{
		EnemiesKilled++;
		
		// An EnemiesToKill of zero means no kill objective.
		if( EnemiesKilled == EnemiesToKill && EnemiesToKill != 0 )
		{
			LevelManager.GameOver( true );
		}
		
		// Each kill can advance the tutorial; the ninth kill at the end of scavenging saves
		// progress and returns to the title.
		if( Stats.TutorialState == Stats.eTutorialState.TUT_RestStart )
		{
			Stats.TutorialState = Stats.eTutorialState.TUT_RestMiddle;
		}else if( Stats.TutorialState == Stats.eTutorialState.TUT_RestEnd && EnemiesKilled == 3 ) {
			Stats.TutorialState = Stats.eTutorialState.TUT_ScavengeIntro;
		}else if( Stats.TutorialState == Stats.eTutorialState.TUT_ScavengeEnd && EnemiesKilled == 9 ) {
			Stats.TutorialState = Stats.eTutorialState.TUT_FerryIntro;
			Stats.Save();
			Stats.SavePOI();
			Stats.SaveTombstones();
			GameManager.Transition( "Title" );
		}
	}
}
