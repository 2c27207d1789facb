/*
 * Draws a gun and an arm as chains of pixel-block prefabs snapped to a 9-unit grid. Start snaps
 * the four anchor objects to the grid and draws once. FixedUpdate redraws whenever gunEnd has
 * moved, which happens when Aim is called. Each redraw destroys the previous blocks and draws the
 * gun line first, because that pass places the hand block and moves armEnd onto it. The arm line
 * is drawn from armStart to that new armEnd.
 */
using UnityEngine;
using System.Collections.Generic;

public class GunLine : MonoBehaviour 
{
	public GameObject gunPixel;
	public GameObject handPixel;
	public GameObject armPixel;

	public GameObject gunStart;
	public GameObject gunEnd;

	public GameObject armStart;
	public GameObject armEnd;

	/// <summary>
	/// Every block created by the current draw, so the next redraw can destroy them.
	/// </summary>
	private List<GameObject> pixels;
	private Vector3 lastPos = Vector3.zero;
	/// <summary>
	/// Distance from gunStart to gunEnd, 11 grid steps of 9.
	/// </summary>
	private float gunLength = 99;


	void OnDestroy()
	{
		gunPixel = null;
		handPixel = null;
		armPixel = null;
		gunStart = null;
		gunEnd = null;
		armStart = null;
		armEnd = null;
		pixels = null;
	}

	void Start () 
	{
		Vector3 pos = gunStart.transform.position;
		gunStart.transform.position = new Vector3(Nine(pos.x), Nine(pos.y), Nine(pos.z));
		pos = gunEnd.transform.position;
		gunEnd.transform.position = new Vector3(Nine(pos.x), Nine(pos.y), Nine(pos.z));
		
		pos = armStart.transform.position;
		armStart.transform.position = new Vector3(Nine(pos.x), Nine(pos.y), Nine(pos.z));
		pos = armEnd.transform.position;
		armEnd.transform.position = new Vector3(Nine(pos.x), Nine(pos.y), Nine(pos.z));
		pixels = new List<GameObject>();

		UpdateDisplay();
	}


	void FixedUpdate () 
	{
		//Troubleshooting bug with trail being left behind if calling UpdateDisplay from the update function before the instantiated pixel.Start() is called
		if(lastPos != gunEnd.transform.position)
		{
			lastPos = gunEnd.transform.position;
			UpdateDisplay();
		}
	}
	
	/// <summary>
	/// Clears the previous blocks, then draws the gun with the hand at z offset 1 and the arm at
	/// offset 0. The gun must be drawn first because it moves armEnd.
	/// </summary>
	public void UpdateDisplay()
	{
		while(pixels.Count > 0)
		{
			Destroy(pixels[0]);
			pixels.RemoveAt(0);
		}
		pixels.Clear();
		DrawLine(gunPixel,handPixel,gunStart,gunEnd,1);
		DrawLine(armPixel,armStart,armEnd,0);
	}
	/// <summary>
	/// Clamps the direction so its x part stays at least 0.5, places gunEnd gunLength away from
	/// gunStart, and returns gunEnd's position. gunEnd is placed opposite the given direction:
	/// (1,0) puts the barrel end 99 units to the left of gunStart.
	/// </summary>
	public Vector3 Aim(Vector2 direction)
	{
		direction.Normalize();
		// Any direction with x below 0.5 is forced to (0.5, ±0.9), keeping the sign of y.
		if(direction.x < .5f)//no shooting backwards
		{
			direction.x = .5f;
			if(direction.y < 0)
				direction.y = -.9f;
			else
				direction.y = .9f;
		}
		Vector3 start = gunStart.transform.position;
		gunEnd.transform.position = new Vector3(Nine(start.x - direction.x*gunLength), Nine(start.y - direction.y*gunLength), start.z);
		
		return gunEnd.transform.position;
	}
	
	public void DrawLine(GameObject pixel, GameObject start, GameObject finish, float z)
	{
		DrawLine(pixel,null,start,finish,z);
	}
	public void DrawLine(GameObject pixel, GameObject _handPixel, GameObject start, GameObject finish, float z)
	{
		List<Vector2> pos = new List<Vector2>();
		
		// The offset is subtracted from the start's z, so the gun blocks sit one unit lower in z
		// than the arm blocks.
		z = start.transform.position.z - z;

		Vector3 pos1 = new Vector3(Nine(start.transform.position.x), Nine(start.transform.position.y), z);
		Vector3 pos2 = new Vector3(Nine(finish.transform.position.x), Nine(finish.transform.position.y), z);
		
		bool steep;
		float dx;
		// The longer axis becomes the step axis, and dx holds its span.
		if(Mathf.Abs(pos1.x - pos2.x) > Mathf.Abs(pos1.y - pos2.y)) //figure out which axis travel is greatest on
		{
			//horizontalish
			steep = false;
			dx = Mathf.Abs(pos1.x - pos2.x);
		}
		else
		{
			//verticalish
			steep = true;
			dx = Mathf.Abs(pos1.y - pos2.y);
		}
		
		float dirX;
		float dirY;
		
		if(pos1.x < pos2.x)
		{dirX = 1;}
		else
		{dirX = -1;}
		
		if(pos1.y < pos2.y)
		{dirY = 1;}
		else
		{dirY = -1;}
		
		// Each branch orders the differences so both are non-negative. rad is therefore the angle
		// of the minor axis over the major axis, and dirX and dirY carry the signs.
		float rad;
		if(pos1.x < pos2.x)
		{
			if(pos1.y < pos2.y)
			{
				if(!steep)
					rad = Mathf.Atan2(pos2.y-pos1.y,pos2.x - pos1.x);
				else
					rad = Mathf.Atan2(pos2.x-pos1.x,pos2.y - pos1.y);
			}
			else
			{
				if(!steep)
					rad = Mathf.Atan2(pos1.y-pos2.y,pos2.x - pos1.x);
				else
					rad = Mathf.Atan2(pos2.x-pos1.x,pos1.y - pos2.y);
			}
		}
		else
		{
			if(pos1.y < pos2.y)
			{
				if(!steep)
					rad = Mathf.Atan2(pos2.y - pos1.y,pos1.x - pos2.x);
				else
					rad = Mathf.Atan2(pos1.x-pos2.x,pos2.y - pos1.y);
			}
			else
			{
				if(!steep)
					rad = Mathf.Atan2(pos1.y-pos2.y,pos1.x - pos2.x);
				else
					rad = Mathf.Atan2(pos1.x-pos2.x,pos1.y - pos2.y);
			}
		}
		// Steps 9 units along the major axis, including both ends, and offsets the minor axis by
		// tan(rad)·i snapped to the grid. From (0,0) to (27,9): tan = 1/3, giving y offsets 0, 3,
		// 6, 9, which snap to 0, 0, 9, 9.
		for(int i = 0; i <= Mathf.Abs(dx);i+=9)//these break up the line into segments
		{
			if(steep)
				pos.Add(new Vector2(pos1.x + Nine(Mathf.Tan(rad)*(i*dirX)), pos1.y + i*dirY));
			else
				pos.Add(new Vector2(pos1.x + i*dirX, pos1.y + Nine(Mathf.Tan(rad)*(i*dirY))));
		}
		
		for(int i = 0; i < pos.Count;i++) //do this once after making all the segments so you dont get block within blocks
		{
		    GameObject GO = (GameObject)Instantiate(pixel, new Vector3(pos[i].x,pos[i].y,z), Quaternion.identity) ;
			GO.transform.parent = gameObject.transform;
			pixels.Add(GO);
			// The hand goes one block below the sixth gun block, and armEnd is moved there. A line
			// with fewer than six blocks gets no hand and leaves armEnd where it was.
			if(i == 5 && _handPixel != null)
			{
			    GO = (GameObject)Instantiate(_handPixel, new Vector3(pos[i].x,pos[i].y-9,z), Quaternion.identity) ;
				GO.transform.parent = gameObject.transform;
				armEnd.transform.position = GO.transform.position;
				pixels.Add(GO);
			}
		}
	}
	
	
	//rounds to the nearest 9 of numerical value pos
	public float Nine(float pos)
	{
		// For example, 13 becomes 9 and 14 becomes 18.
		return Mathf.Round(pos/9f)*9f;
	}
	
}
