/*
 * Fires a map event once when the car enters. A safe haven comes first, the DC spot wins only on
 * the reverse run, and cities and other spots fire their events. The DC spot can fire again until
 * reverse is set.
 */
using UnityEngine;

public class FuckLocation : MonoBehaviour {

	public bool bCity, bSafeHaven, bDC;
	
	public bool bVisited;
	
	private void OnTriggerEnter(Collider other) {
		if(!bVisited && other.GetComponent<CarControls>()) {
			if(bSafeHaven) {
				FuckStats.Instance.SafeHaven();
			} else if(bDC && FuckSpawner.Instance.bReverse) {
				FuckStats.Instance.Win();
			} else if(bCity && !bDC) {
				FuckStats.Instance.CityEvent();
			} else if(!bDC) {
				FuckStats.Instance.LocationEvent();
			}
			
			bVisited = true;
			
			if(bDC && !FuckSpawner.Instance.bReverse) {
				bVisited = false;
			}
		}
	}
}
