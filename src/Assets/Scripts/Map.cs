/*
 * Displays the distance to the next landmark and the total distance, and switches the map
 * animation past a fixed distance.
 */
using UnityEngine;

public class Map : MonoBehaviour 
{
	public SpriteText			nums = null;
	public PackedSprite			map = null;
	
	void OnDestroy()
	{
		map = null;
	}
	
	void OnEnable()
	{
		nums.Text = GPS.Instance.DistanceToLandmark() + " miles\n" + Stats.Distance + " miles";
	
		if(Stats.Distance >= 944)
		{
			map.DoAnim(1);
		}
	}
}
