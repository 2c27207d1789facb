/*
 * Calls Dysentery on every car entry, with no visited flag.
 */
using UnityEngine;

public class FuckRuins : MonoBehaviour {

	private void OnTriggerEnter(Collider other) {
		if(other.GetComponent<CarControls>()) {
			FuckStats.Instance.Dysentery();
		}
	}
}
