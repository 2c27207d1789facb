/*
 * Loads its zone number whenever the car enters this trigger.
 */
using UnityEngine;

public class FuckLoadZone : MonoBehaviour {
	
	public int zone;

	private void OnTriggerEnter(Collider other) {
		if(other.GetComponent<CarControls>()) {
			FuckStats.Instance.LoadZone(zone);
		}
	}
}
