/*
 * Holds a reference to another scene object and clears it on destroy.
 */
using UnityEngine;

public class Motorcycle : MonoBehaviour {
	// Pseudo-childed object
	public GameObject playerPos;
	
	void OnDestroy()
	{
		playerPos = null;
	}
}
