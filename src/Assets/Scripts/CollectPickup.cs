using UnityEngine;

/// <summary>
/// Collects pickup.
/// The fuel atop the fuel pump in the fuel rooom.
/// </summary>
public class CollectPickup : CollidableObject {

	public AudioClip pickupSound;
	
	private void OnDestroy()
	{
		pickupSound = null;
	}
	
	/// <summary>
	/// OnTrigger.
	/// </summary>
	/// <param name='other'>
	/// If the player collides with us, release fuel and destroy me.
	/// </param>
	public void OnTriggerEnter(Collider other)
	{
		if(other.GetComponent<Player>() && other.GetComponent<Player>().CanCarry())
		{
			other.GetComponent<Player>().PickupFuel();
            Destroy(gameObject);
			AudioManager.Instance.PlaySoundEffect(pickupSound);
		}
	}
}
