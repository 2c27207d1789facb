/*
 * Zombie hitbox whose zombie sits in parent: a ramp-tagged collider despawns it, and the car
 * despawns it with an explosion only when moving faster than 20 units per second.
 */
using UnityEngine;

public class ZombieTrigger : MonoBehaviour
{
	public GameObject explode;
	public GameObject parent;

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Ramps")
			FuckSpawner.Instance.ZombieDead(parent.GetComponent<FuckZombie>());

		if(other.GetComponent<CarControls>())
		{
			if(other.rigidbody.velocity.magnitude > 20)
			{
				Instantiate(explode, transform.position, Quaternion.identity);
				FuckSpawner.Instance.ZombieDead(parent.GetComponent<FuckZombie>());
			}
		}	
	}
}
