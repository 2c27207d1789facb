using UnityEngine;

public class CloseEncounterHitBox : MonoBehaviour {

	public CloseEncounter closeEncounter;		// needed to signal close encounter object that it got hit
	public enum eHitArea
	{
		Head = 0,		// head
		Torso = 1,		// body
		Junk = 2,
		Legs = 3		// legs
	}
	public eHitArea hitArea;
	
	private void OnDestroy()
	{
		closeEncounter = null;
	}
	
	// signal when somone enters the area
	void OnTriggerEnter(Collider other)
	{
		if(other.GetComponent<CloseEncounterCollision>())
		{
			if(other.GetComponent<CloseEncounterCollision>().collideType == CloseEncounterCollision.eCollideType.bullet)	// gun shot
			{
				GameObject.Destroy(other.gameObject);
				closeEncounter.HitSignal(hitArea);
			}
			else if(other.GetComponent<CloseEncounterCollision>().collideType == CloseEncounterCollision.eCollideType.player)	// dodge
			{
				closeEncounter.Bit();
			}
		}
	}
}
