/*
 * When a Player enters the trigger, the pickup hands itself to Player.PickupItem, which calls
 * UseItem to add Quantity of Type through LevelManager, then plays pickupSound and destroys
 * itself.
 */
using UnityEngine;

public class Pickup : CollidableObject
{
	public enum ItemType
	{
		Item_Food,
		Item_Scrap,
		Item_Money,
		Item_Medkit
	}
	public AudioClip pickupSound;
	
	public ItemType Type;
	
	public int Quantity;
	
	void OnDestroy()
	{
		pickupSound = null;
	}
	
	public void UseItem()
	{
		LevelManager.AddItem( Type, Quantity );
	}
	
	public void OnTriggerEnter( Collider other )
	{
		if( other.GetComponent<Player>() )
		{
			other.GetComponent<Player>().PickupItem( this );
			AudioManager.Instance.PlaySoundEffect( pickupSound );
			Destroy( gameObject );
		}
	}
}
