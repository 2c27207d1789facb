/*
 * Trigger volume that calls Explode when a collider carrying CarControls enters it.
 */
using UnityEngine;

public class FuckWater : MonoBehaviour
{
	void OnTriggerEnter(Collider other)
	{
		if(other.GetComponent<CarControls>())
		{
			FuckStats.Instance.Explode();
		}
	}
}
