/*
 * Shows four crosshair pieces that start spread apart and close in toward the centre, then fires a
 * shot in a random direction inside the crosshair area. GameManager.Targeting stays true while it
 * exists. It is cleared and the object destroyed either when Fire is called or holdTime seconds
 * after the pieces finish closing.
 */
using UnityEngine;

public class Targeting : MonoBehaviour
{
	public GameObject tleft;
	public GameObject tright;
	public GameObject tup;
	public GameObject tdown;
	
	public UIButton button;
	
	public float spread = 100.0f;
	public float zoomSpeed = 100.0f;
	
	public float holdTime = 1.0f;
	float startTime = 0.0f;
	
	void OnDestroy()
	{
		tleft = null;
		tright = null;
		tup = null;
		tdown = null;
		button = null;
	}

	void Awake()
	{
		GameManager.Targeting = true;
		
		// Each piece is pushed outward by spread along its own axis, and z is reset to 0.
		tleft.transform.localPosition = new Vector3(tleft.transform.localPosition.x - spread, tleft.transform.localPosition.y, 0);
		tright.transform.localPosition = new Vector3(tright.transform.localPosition.x + spread, tright.transform.localPosition.y, 0);
		tup.transform.localPosition = new Vector3(tup.transform.localPosition.x, tup.transform.localPosition.y - spread, 0);
		tdown.transform.localPosition = new Vector3(tdown.transform.localPosition.x, tdown.transform.localPosition.y + spread, 0);
	}
	
	void Update()
	{
		// Only tleft is tested, and all four pieces move the same distance per frame. Closing
		// stops once tleft reaches x = -24; with zoomSpeed 100, 100 units of spread take about one
		// second.
		if(tleft.transform.localPosition.x < -24.0f)
		{
			tleft.transform.localPosition = new Vector3(tleft.transform.localPosition.x + Time.deltaTime*zoomSpeed, tleft.transform.localPosition.y, 0);
			tright.transform.localPosition = new Vector3(tright.transform.localPosition.x - Time.deltaTime*zoomSpeed, tright.transform.localPosition.y, 0);
			tup.transform.localPosition = new Vector3(tup.transform.localPosition.x, tup.transform.localPosition.y + Time.deltaTime*zoomSpeed, 0);
			tdown.transform.localPosition = new Vector3(tdown.transform.localPosition.x, tdown.transform.localPosition.y - Time.deltaTime*zoomSpeed, 0);
		}
		else if(startTime == 0.0f)
		{
			startTime = GameManager.GameTime;
		}
		
		if(startTime != 0.0f)
		{
			if(startTime + holdTime < GameManager.GameTime)
			{
				GameManager.Targeting = false;
				Object.Destroy(this.gameObject);
			}
		}
	}
	
	public void Fire()
	{
		// Picks a random point in the box the pieces span, inset 10 units per side and offset by
		// this object's local position.
		Vector2 mypos = new Vector2(Random.Range(tleft.transform.localPosition.x + 10.0f + gameObject.transform.localPosition.x, tright.transform.localPosition.x - 10.0f + gameObject.transform.localPosition.x),
									Random.Range(tup.transform.localPosition.y + 10.0f + gameObject.transform.localPosition.y, tdown.transform.localPosition.y - 10.0f + gameObject.transform.localPosition.y));

		GameObject player = GameObject.Find("Player");
		
		// Adds the offset from the player to this object's parent, then normalizes, so
		// FireProjectile receives only a direction.
		mypos += new Vector2(transform.parent.localPosition.x - player.transform.localPosition.x, transform.parent.localPosition.y - player.transform.localPosition.y);
		mypos.Normalize();
		
		player.GetComponent<Player>().FireProjectile(mypos);
		
		GameManager.Targeting = false;
		Object.Destroy(this.gameObject);
	}
}
