/*
 * Slides a herd from 750 units past the screen width toward a point 250 units inside it, speeding
 * each deer's first animation by a random 1 to 1.5 factor until the herd arrives.
 */
using UnityEngine;

public class DeerBoss : MonoBehaviour {
	
	public GameObject herd;
	private Vector3 herdGoal;
	private bool inPosition;
	private float slideSpeed = 0.25f;
	
	public GameObject playerPos;
	
	private void OnDestroy()
	{
		herd = null;
		playerPos = null;
	}
	
	private void Awake()
	{
		herd.transform.position = new Vector3(LevelManager.GetScreenWidth()+750, 0, 0);
		herdGoal = new Vector3(LevelManager.GetScreenWidth()-250, 0, 0);
	}
	
	private void Start()
	{
		PackedSprite[] deers = herd.GetComponentsInChildren<PackedSprite>();
		foreach(PackedSprite deer in deers)
		{
			deer.animations[0].framerate = deer.animations[0].framerate*(Random.Range(1.0f, 1.5f));
		}
	}
	
	private void Update()
	{
		if(!inPosition)
		{
			// Lerp covers a share of the remaining gap each frame, so the herd slows as it nears
			// and needs the distance-under-5 check to stop.
			herd.transform.position = Vector3.Lerp(herd.transform.position, herdGoal, Time.deltaTime * slideSpeed);
			PackedSprite[] deers = herd.GetComponentsInChildren<PackedSprite>();
			
			if( Vector3.Distance(herd.transform.position, herdGoal) < 5)
			{
				inPosition = true;
				foreach(PackedSprite deer in deers)
				{
					deer.animations[0].framerate = 10;
				}
			}
		}
	}
}
