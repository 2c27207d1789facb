/*
 * A serializable record pairing one location type with the obstacle prefabs and pickup prefabs
 * used there.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class EnvironmentToObstaclePickupEntry
{
	public Stats.LocationType EnvironmentType;
	public List<GameObject> ObstacleTypes;
	public List<GameObject> Pickups;

	void OnDestroy()
	{
		ObstacleTypes = null;
		Pickups = null;
	}
}
