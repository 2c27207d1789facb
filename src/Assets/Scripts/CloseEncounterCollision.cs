using UnityEngine;

public class CloseEncounterCollision : MonoBehaviour
{
	public enum eCollideType
	{
		bullet,		// only across for gun shots
		player		// any bullet registers as a hit
	}
	
	public eCollideType collideType;
}
