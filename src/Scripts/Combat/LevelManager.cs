using UnityEngine;

public class LevelManager : MonoBehaviour
{
	public enum CombatTypeOverride
	{
		Combat_Scavenging,
		Combat_CloseEncounter,
		Combat_Hostage,
		Combat_KillPartyMember,
		Combat_Shootout,
		Combat_Turret,
		Combat_Defend,
		Combat_Travel,
		Combat_Collect,
		Combat_BossDeer,
		Combat_BossBear,
		Combat_BossDogs,
		Combat_Chase
	}
	
	[System.Serializable]
	public class ScavengedItems
	{
		public int scavengedFood;
		public int scavengedMoney;
		public int scavengedScrap;
		public int scavengedMedkits;
	}
}
