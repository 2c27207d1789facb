/*
 * Places a landmark sprite horizontally by how far the player is from the next landmark, or from
 * the endless-mode distance. While GPS reports movement, it scrolls the sprite right at a rate
 * scaled by the speed modifier. When movement stops, it snaps back to a calculated position.
 */
using UnityEngine;

public class Locations : MonoBehaviour
{	
	public float 		speed = 200f;	
	float				avgMoveSpeed = 30f;		//average speed, used to scale the start values
	bool 				didCalc = false;
	bool				offScreen = false;
	
	int				delayUpdate;
	int				landmarkCount;
	
	void OnEnable()
	{
		//wait a frame or so
		delayUpdate = 1;
	}
	
	void Start()
	{
		landmarkCount = GPS.Instance.LandmarkCount();
		
		if(GPS.Instance != null)
		{
			CalcLocation();		
		}
		
	}
	
	public void CalcLocation()
	{		
		if(!Stats.Endless)
		{
			// Takes the next landmark index only once the sprite has scrolled off screen, so a
			// visible sprite keeps its frame.
			if(offScreen)
			{
				landmarkCount = GPS.Instance.LandmarkCount();
			}
		
			GetComponent<PackedSprite>().PlayAnim(landmarkCount);
			
			float deltaDist = GPS.Instance.Landmarks[landmarkCount].Location - Stats.Distance;
			// Example: deltaDist 10, speed 200, MoveDuration 3 → x = -(10·200·3/30) = -200, left
			// of the origin.
			transform.position = new Vector3(-(deltaDist * speed * GPS.Instance.MoveDuration / avgMoveSpeed), transform.position.y, transform.position.z);
		}
		else
		{
			if(Stats.EndlessCity)
			{					
				GetComponent<PackedSprite>().PlayAnim(3);				
			}
			else
			{
				GetComponent<PackedSprite>().PlayAnim(6);
			}
			
			float deltaDist = Stats.EndlessDistance - Stats.Distance;
			transform.position = new Vector3(-(deltaDist * speed * GPS.Instance.MoveDuration / avgMoveSpeed), transform.position.y, transform.position.z);
		}
		didCalc = true;
		offScreen = false;
	}
	
	// Update is called once per frame
	void Update ()
	{	
		if(GPS.Instance.Move)
		{
			didCalc = false;		
			
			transform.localPosition += new Vector3(speed * GPS.Instance.GetSpeedModifier() * Time.deltaTime, 0, 0);	
			// The sprite counts as off screen once its left edge passes the right screen edge.
			if(transform.position.x - GetComponent<PackedSprite>().width / 2.0f > GameManager.ScreenWorldSize.x / 2.0f)
			{
				offScreen = true;
			}
		}
		else
		{
			if(!didCalc)
			{
				CalcLocation();
			}
		}
		
		if(delayUpdate == 1)
		{
			delayUpdate = 2;
		}
		else if(delayUpdate == 2)
		{			
			delayUpdate = 0;
			if(GPS.Instance != null)
			{
				CalcLocation();		
			}
		}
	}
}
