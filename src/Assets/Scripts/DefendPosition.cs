/*
 * Holds a player position object and clears that reference when destroyed.
 */
using UnityEngine;

public class DefendPosition : MonoBehaviour {
	
	// position
	public GameObject playerPos;
	
	private void OnDestroy()
	{
		playerPos = null;
	}
}
