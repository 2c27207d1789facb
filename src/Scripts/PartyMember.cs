/*
 * Holds one party member's health, condition and sickness, and changes them through methods that
 * return a message to show or null. ChangeHealth moves a member into and out of PassedOut.
 * TickSickness counts a Sick member down to recovery. ChanceToDie and Kill set Dead, after which
 * ChangeHealth does nothing.
 */
using UnityEngine;

[System.Serializable]
public class PartyMember
{
	public string playerName = string.Empty;
	public int health = 100;
	public eCondition condition = eCondition.Healthy;
	public string sickness = string.Empty;
	public int sicknessTerm;
	public bool infected;
	
	// returns the message to show, or null
	public string ChangeHealth(int change)
	{
		if (condition == eCondition.Dead)
			return null;
		
		int previousHealth = health;
		// Health stays within 0 to 100. At 10, a change of -30 gives 0 and the passed-out message,
		// while a further drop at 0 gives null.
		health = Mathf.Clamp(health + change, 0, 100);
		
		if (health == 0 && previousHealth != 0)
		{
			condition = eCondition.PassedOut;
			return playerName + " has passed out.";
		}
		
		// Any positive health ends passing out, back to Sick while sicknessTerm is above zero,
		// otherwise Healthy.
		if (health > 0 && condition == eCondition.PassedOut)
			condition = (sicknessTerm > 0) ? eCondition.Sick : eCondition.Healthy;
		return null;
	}
	
	public string ChanceToDie(int percentChance)
	{
		// The roll is 0 to 99, so 25 kills on rolls 0 to 24, 0 never kills and 100 always does.
		if (Random.Range(0, 100) >= percentChance)
			return null;
		
		Kill();
		return playerName + " has died.";
	}
	
	public string TickSickness()
	{
		if (condition != eCondition.Sick)
			return null;
		
		sicknessTerm--;
		if (sicknessTerm > 0)
			return null;
		
		string message = playerName + " has recovered from " + sickness + ".";
		condition = eCondition.Healthy;
		sickness = string.Empty;
		sicknessTerm = 0;
		return message;
	}
	
	public void Kill()
	{
		health = 0;
		condition = eCondition.Dead;
		if (Stats.Endless)
			Stats.SetEndlessDeath(System.Array.IndexOf(Stats.players, this));
	}
	
	public void Infect(bool bInfected)
	{
		infected = bInfected;
	}
	
	// the per-key save of old versions (Stats.LoadOldData)
	public void Serialize(int index, bool bSaving)
	{
		string prefix = "Player" + index;
		// Condition goes through an int for the serializer and is cast back at the end, so loading
		// sets it and saving leaves it unchanged.
		int tempCondition = (int)condition;
		
		Stats.SerializeString(prefix + "Name", ref playerName, bSaving);
		Stats.SerializeInt(prefix + "Health", ref health, bSaving);
		Stats.SerializeInt(prefix + "Condition", ref tempCondition, bSaving);
		Stats.SerializeString(prefix + "Sickness", ref sickness, bSaving);
		Stats.SerializeInt(prefix + "SicknessTerm", ref sicknessTerm, bSaving);
		Stats.SerializeBool(prefix + "Infected", ref infected, bSaving);
		
		condition = (eCondition)tempCondition;
	}
	
	public string GetConditionString()
	{
		switch (condition)
		{
			case eCondition.Sick : return "Sick";
			case eCondition.PassedOut : return "Passed Out";
			case eCondition.Dead : return "Dead";
			default : return "Healthy";
		}
	}
}
