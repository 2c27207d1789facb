using UnityEngine;

public class SunMoon : MonoBehaviour {
	
	public GameObject sun;
	public GameObject moon;
	float speed;
	float tickDistance;
	public float riseBottom = 280f;
	public float riseTop = 480f;
	float riseDistance;
	float riseSpeed;
	
	void OnDestroy()
	{
		sun = null;
		moon = null;
	}
	// Use this for initialization
	void Start () {
		// One hour of Stats.Time moves a body this far sideways, spreading 1.2 screen widths over
		// 12 hours; a width of 10 gives 1.0 per hour.
		tickDistance = GameManager.ScreenWorldSize.x * 1.2f / 12;
		// With the defaults (480 - 280) / 6 gives about 33.3 of height per hour.
		riseDistance = (riseTop - riseBottom) / 6f;//Divide by 6 cause that's how many we need to go from 6 - 12 or 12 to 18
		TimePosition();
	}
	
	void OnEnable()
	{
		UpdateDisplay();
	}
	
	// Update is called once per frame
	void Update () {
		UpdateDisplay();
	}
	
	public void UpdateDisplay()
	{
		if(GPS.Instance != null)
		{
			if(speed == 0f)
			{
				// Cached on the first call that finds GPS, so one move of MoveDuration carries
				// each body exactly one hour's tickDistance and riseDistance.
				speed = tickDistance / GPS.Instance.MoveDuration;
				riseSpeed = riseDistance / GPS.Instance.MoveDuration;
			}
			if(GPS.Instance != null)
			{
				if(GPS.Instance.Move)
				{
					float temp;
					// The sun climbs before noon and sinks after it.
					if(Stats.Time >= 12)
						temp = -riseSpeed;
					else
						temp = riseSpeed;
					sun.transform.localPosition += new Vector3(speed * Time.deltaTime, temp * Time.deltaTime, 0f);
					
					if(Stats.Time >= 18)
						temp = riseSpeed;
					else
						temp = -riseSpeed;
					moon.transform.localPosition += new Vector3(speed * Time.deltaTime, temp * Time.deltaTime, 0);
				}else
				{
					// While stopped, snap both bodies to the exact spot for the current hour,
					// dropping any drift built up from per-frame steps.
					TimePosition();
					if(Stats.Time >= 11)//For at night when we're stopped at the town, move the moon a screen forward so it's still off screen
						moon.transform.localPosition -= new Vector3(GameManager.ScreenWorldSize.x * 2f * 1.2f, 0f, 0f);
				}
			}
		}
	}
	
	public void TimePosition()
	{
		//Start at Minimum at 6
		float temp;
		if(Stats.Time >= 12)
			temp = (riseTop - ((float)Stats.Time - 12f) * riseDistance);
		else if(Stats.Time >= 6)
			temp = (riseBottom + ((float)Stats.Time - 6f) * riseDistance);
		else
			temp = riseBottom;
		// The sun's x is zero at hour 12.
		sun.transform.localPosition = new Vector3(((float)Stats.Time-12) *tickDistance, temp, sun.transform.localPosition.z);
		
		
		//Start at Maximum at 6, start at Minimum at 18
		if(Stats.Time >= 18)
			temp = (riseBottom + ((float)Stats.Time - 18f) * riseDistance);
		else if(Stats.Time <= 6)
			temp = (riseTop - (float)Stats.Time * riseDistance);
		else
			temp = riseBottom;
		
		// The moon's x is zero at hour 0.
		moon.transform.localPosition = new Vector3((float)Stats.Time*tickDistance, temp, moon.transform.localPosition.z);
		
	}
}
