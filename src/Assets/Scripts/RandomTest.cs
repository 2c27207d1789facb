/*
 * Debug display that shows the screen corner's world position and size, plus a running tally of
 * random picks among ten buckets, rebuilt on a sprite text every frame.
 */
using UnityEngine;

public class RandomTEst : MonoBehaviour {
	SpriteText	text;
	int[]		nums;
	int			total = 10;
	
	string		startString;
	
	void OnDestroy()
	{
		text = null;
	}
	
	void Awake()
	{
		Vector3 temp = Camera.mainCamera.ScreenToWorldPoint( new Vector3(Screen.width, Screen.height, 0) );
		
		startString = "ScreenToWorldPoint " + temp + "\n";
		// Doubling the corner coordinates treats them as half the visible extent.
		startString += "ScreenWorldSize " + new Vector2(temp.x * 2, temp.y * 2) + "\n";
		
		if(Screen.width < Screen.height)
		{
			temp = Camera.mainCamera.ScreenToWorldPoint( new Vector3(Screen.width, Screen.height, 0) );
		}
		
		startString += "ScreenWorldSize " + new Vector2(temp.x * 2, temp.y * 2) + "\n";
	}

	// Use this for initialization
	void Start () {
		text = GetComponent<SpriteText>();
		nums = new int[total];
	}
	
	// Update is called once per frame
	void Update () {
		// Adds nine hits each frame; the integer upper bound is exclusive, so each hit lands in a
		// bucket from 0 to 9.
		nums[Random.Range(0, total)] += 1;
		nums[Random.Range(0, total)] += 1;
		nums[Random.Range(0, total)] += 1;
		nums[Random.Range(0, total)] += 1;
		nums[Random.Range(0, total)] += 1;
		nums[Random.Range(0, total)] += 1;
		nums[Random.Range(0, total)] += 1;
		nums[Random.Range(0, total)] += 1;
		nums[Random.Range(0, total)] += 1;
		
		// Resetting to the string built in Awake keeps appended lines from piling up across
		// frames.
		text.Text = startString;
		
		Vector3 temp = Camera.mainCamera.ScreenToWorldPoint( new Vector3(Screen.width, Screen.height, 0) );
		
		text.Text += "ScreenToWorldPoint " + temp + "\n";
		text.Text += "ScreenWorldSize " + new Vector2(temp.x * 2, temp.y * 2) + "\n";
		
		for(int i = 0; i < total; ++i)
		{
			text.Text += i + ": " + nums[i] + "\n";
		}
	}
}
