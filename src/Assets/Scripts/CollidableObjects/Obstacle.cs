/*
 * Snaps the obstacle's position to its depth-adjusted Z once at Start and records the result in
 * TestPosition.
 */
using UnityEngine;

public class Obstacle : CollidableObject
{
	public Vector3 TestPosition;
	
	public enum EnvironmentType
	{
		ENV_City,
		ENV_Ruins,
		ENV_Desert,
		ENV_Mountain
	};
	public EnvironmentType PrimaryEnvType;
	public EnvironmentType SecondaryEnvType;
	// Use this for initialization
	void Start ()
	{
		transform.position = ComputeZDepthPosition( transform.position );
		
		TestPosition = transform.position;
	}
}
