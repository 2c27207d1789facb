/*
 * A serializable pairing of a pickup prefab with a float weight.
 */
using UnityEngine;

[System.Serializable]
public class PickupTypes
{
	public GameObject pickupPrefab;
	public float weight;

	void OnDestroy()
	{
		pickupPrefab = null;
	}
}
