/*
 * Reports ground contact. The flag is cleared each physics step and set by any staying trigger
 * contact except zombies, zombie triggers, locations and load zones.
 */
using UnityEngine;

public class FloorDetect : MonoBehaviour {

	public bool bOnFloor;

	private void FixedUpdate() {
		bOnFloor = false;
	}
	
	private void OnTriggerStay (Collider other) {
		if(other.GetComponent<FuckZombie>() || other.GetComponent<ZombieTrigger>() || other.GetComponent<FuckLocation>() || other.GetComponent<FuckLoadZone>()) {
			return;
		}
		bOnFloor = true;
	}
}
