/*
 * Destroys any obstacle that enters this trigger, removing it from the level's collidable list
 * first.
 */
using UnityEngine;

public class TravelGoal : CollidableObject
{		
	public void OnTriggerEnter(Collider other)
	{
		if(other.GetComponent<Obstacle>())
		{
			LevelManager.RemoveCollidableObject(other.GetComponent<Obstacle>());
			Object.Destroy(other.gameObject);
		}
	}
}
