using UnityEngine;

public class ZombieCollider : MonoBehaviour
{
	public Zombie ZombieInst;
	
	void ObDestroy()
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
