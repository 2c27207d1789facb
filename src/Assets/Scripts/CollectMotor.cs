using UnityEngine;

/// <summary>
/// Collect motor.
/// Drives the fuel station in the fuel room lvl scene.
/// </summary>
public class CollectMotor : CollidableObject
{
	public AudioClip pickupSound;

	private void OnDestroy()
	{
		pickupSound = null;
	}
	
	/// <summary>
	/// Determines whether the player is on the pickup by looking for any
	/// triggers with a Player component.
	/// If so, we get the fuel from the player and play a sound.
	/// </summary>
	/// <param name='other'>
	/// Other GO the player collided with.
	/// </param>
	public void OnTriggerEnter(Collider other)
	{
		if(other.GetComponent<Player>() && other.GetComponent<Player>().carryingFuel > 0)
		{
			other.GetComponent<Player>().DropOffFuel();
			AudioManager.Instance.PlaySoundEffect(pickupSound);
		}
	}
	
	/// <summary>
	/// Update.
	/// </summary>
	void Update()
	{
		rigidbody.velocity = Vector3.zero;
	}
}
