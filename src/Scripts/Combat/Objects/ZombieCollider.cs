/*
 * Forwards trigger hits on this child collider to the Zombie on its parent, found at Start.
 */
using UnityEngine;

public class ZombieCollider : MonoBehaviour
{
	public Zombie ZombieInst;
	
	void OnDestroy()
	{
		ZombieInst = null;
	}
	
	void Start()
	{
		ZombieInst = transform.parent.gameObject.GetComponent<Zombie>();
	}
	
	public void OnTriggerEnter(Collider other)
	{
		ZombieInst.OnTriggerEnter(other);
	}	
}
