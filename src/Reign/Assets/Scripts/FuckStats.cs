/*
 * Tracks the party of five: each member's health, sickness and label, the shared food supply, a
 * blinking event message, and twenty environment groups that are shown or hidden by zone. Update
 * drains food. Once food runs out, Update takes one health from each living member per blink. It
 * also counts down sickness and the event message, and marks any member at zero health DEAD,
 * calling Explode once all five are dead. The public event methods set eventText, eventDisplayTime
 * and blinkTime so that Update blinks the message until it expires.
 */
using UnityEngine;

public class FuckStats : MonoBehaviour
{
	/// <summary>
	/// Set in Awake; Instance returns whichever FuckStats woke last.
	/// </summary>
	static FuckStats instance;

	public PackedSprite[] dudeIcons;
	public PackedSprite[] dudeHealthBars;
	public SpriteText[] dudeText;
	public string[] dudeNames;
	public int[] dudeHealth;
	/// <summary>
	/// Seconds of sickness left per member, sized to five in Awake; a value above zero keeps the
	/// member's label showing and drains health every blink.
	/// </summary>
	float[] dudeSick;

	public SpriteText eventText;

	public float eventDisplayTime;

	public float blinkTime;
	public float blinkLength = .25f;
	/// <summary>
	/// One blink countdown shared by every sick member; Update lowers it once per sick member each
	/// frame, so this single timer paces all their health loss.
	/// </summary>
	public float sickBlinkTime;

	public float foodBlinkTime;

	public GameObject safeHavenMessage;
	public GameObject titleText;
	public GameObject winText;

	public GameObject retryButton;

	/// <summary>
	/// Count of dead members; reaching exactly five triggers Explode, which sets it to six so the
	/// check does not fire again.
	/// </summary>
	public int deadCounter;

	public GameObject explode;

	public SpriteText foodText;

	public float food;

	public float drainFoodRate;

	public AudioClip messageSound;
	public AudioClip badSound;
	public AudioSource audioSource;

	public FuckLocation[] fuckLocations;

	/// <summary>
	/// Gathers the twenty inspector arrays in Awake so LoadZone can index them by zone number.
	/// </summary>
	GameObject[][] environments;

	public GameObject[] environment1;
	public GameObject[] environment2;
	public GameObject[] environment3;
	public GameObject[] environment4;
	public GameObject[] environment5;
	public GameObject[] environment6;
	public GameObject[] environment7;
	public GameObject[] environment8;
	public GameObject[] environment9;
	public GameObject[] environment10;
	public GameObject[] environment11;
	public GameObject[] environment12;
	public GameObject[] environment13;
	public GameObject[] environment14;
	public GameObject[] environment15;
	public GameObject[] environment16;
	public GameObject[] environment17;
	public GameObject[] environment18;
	public GameObject[] environment19;
	public GameObject[] environment20;
	
	public static FuckStats Instance
	{
		get { return instance; }
	}
	
	void Awake()
	{
		instance = this;
		dudeSick = new float[5];
		foreach(SpriteText text in dudeText)
		{
			text.Text = string.Empty;
		}
		retryButton.SetActiveRecursively(false);

		environments = new GameObject[20][];
		environments[0] = environment1;
		environments[1] = environment2;
		environments[2] = environment3;
		environments[3] = environment4;
		environments[4] = environment5;
		environments[5] = environment6;
		environments[6] = environment7;
		environments[7] = environment8;
		environments[8] = environment9;
		environments[9] = environment10;
		environments[10] = environment11;
		environments[11] = environment12;
		environments[12] = environment13;
		environments[13] = environment14;
		environments[14] = environment15;
		environments[15] = environment16;
		environments[16] = environment17;
		environments[17] = environment18;
		environments[18] = environment19;
		environments[19] = environment20;

		// Everything starts hidden, then LoadZone(0) shows only zones 0 and 1.
		for(int n = 0; n < 20; n++)
		{
			foreach(GameObject go in environments[n])
			{
				go.SetActiveRecursively(false);
			}
		}
		LoadZone(0);
	}

	void Update()
	{
		if(Debug.isDebugBuild && Input.GetKeyDown(KeyCode.U))
			SafeHaven();

		if(food > 0)
		{
			food -= Time.deltaTime * drainFoodRate;
			// Mathf.Ceil rounds up, so 0.2 oz left still reads as 1 oz.
			foodText.Text = "Food: " + Mathf.Ceil(food) + " oz.";
			foodText.gameObject.active = true;
		}
		else
		{
			if(foodBlinkTime > 0)
				foodBlinkTime -= Time.deltaTime;
			// Out of food: every blinkLength seconds the food label toggles and each living member
			// loses one health, about four per second at the default 0.25.
			if(foodBlinkTime <= 0)
			{
				foodBlinkTime = blinkLength;
				foodText.gameObject.active = (foodText.gameObject.active) ? false : true;
				for(int n = 0; n < 5; n++)
				{
					if(dudeHealth[n] > 0)
					{
						dudeHealth[n]--;
						// Bars take health divided by 100, so health runs on a 0 to 100 scale.
						dudeHealthBars[n].TruncateRight(dudeHealth[n] / 100f);
					}
				}
			}
		}

		if(eventDisplayTime > 0)
			eventDisplayTime -= Time.deltaTime;

		// When the message time runs out, labels are cleared except for sick and DEAD members,
		// whose text must persist.
		if(eventDisplayTime <= 0)
		{
			eventText.Text = string.Empty;
			for(int n = 0; n < 5; n++)
			{
				if(dudeSick[n] <= 0 && dudeText[n].Text != "DEAD")
					dudeText[n].Text = string.Empty;
			}
		}
		else
		{
			if(blinkTime > 0)
				blinkTime -= Time.deltaTime;

			if(blinkTime <= 0)
			{
				blinkTime = blinkLength;
				bool vis = (eventText.gameObject.active) ? false : true;
				eventText.gameObject.active = vis;
				for(int n = 0; n < 5; n++)
				{
					if(dudeText[n].Text != "DEAD")
					dudeText[n].gameObject.active = vis;
				}
			}
		}

		for(int n = 0; n < 5; n++)
		{
			if(dudeSick[n] > 0)
			{
				// Typhoid sets 5 seconds and dysentery 10; at a blinkLength of 0.25 that costs
				// roughly 20 or 40 health.
				dudeSick[n] -= Time.deltaTime;
				if(sickBlinkTime > 0)
					sickBlinkTime -= Time.deltaTime;
				if(sickBlinkTime <= 0)
				{
					sickBlinkTime = blinkLength;
					dudeText[n].gameObject.active = (dudeText[n].gameObject.active) ? false : true;
					dudeHealth[n] --;
					dudeHealthBars[n].TruncateRight(dudeHealth[n] / 100f);
				}
				// Sickness just ended: show the label steadily, clear it and restore the healthy
				// animations.
				if(dudeSick[n] <= 0)
				{
					dudeText[n].gameObject.active = true;
					dudeText[n].Text = string.Empty;
					dudeHealthBars[n].PlayAnim("Healthy");
					dudeIcons[n].PlayAnim("Healthy");
				}
			}
			// The DEAD label doubles as the death flag, so each member is counted once and is
			// skipped by later events.
			if(dudeHealth[n] <= 0 && dudeText[n].Text != "DEAD")
			{
				dudeSick[n] = 0;
				dudeText[n].gameObject.active = true;
				dudeText[n].Text = "DEAD";
				eventText.Text = dudeNames[n] + " is dead.";
				eventDisplayTime = 3;
				dudeHealthBars[n].TruncateRight(0f);
				audioSource.PlayOneShot(badSound);
				dudeIcons[n].PlayAnim("Dead");
				deadCounter ++;
			}
			if(deadCounter == 5)
				Explode();
		}
	}

	public void LoadZone(int zoneNum)
	{
		string s = "Zone: " + zoneNum + ": ";
		// Visits zones zoneNum-3 through zoneNum+2, clamped to 0..19, and enables only zoneNum-2
		// through zoneNum+1; for zone 5, zones 2 and 7 go off and 3 to 6 go on.
		for(int n = Mathf.Max(0, zoneNum - 3); n < Mathf.Min(20, zoneNum + 3); n++)
		{
			s += n + " ";
			if(n < zoneNum - 2 || n > zoneNum + 1)
			{
				s += "off. ";
				foreach(GameObject go in environments[n])
				{
					go.SetActiveRecursively(false);
				}
			}
			else
			{
				s += "on. ";
				foreach(GameObject bg in environments[n])
					bg.SetActiveRecursively(true);
			}
		}

		Debug.Log(s);
	}

	public void Explode()
	{
		// Set past five so the deadCounter == 5 check in Update stops calling Explode.
		deadCounter = 6;
		Instantiate(explode, CarControls.Instance.transform.position, Quaternion.identity);
		eventText.Text = "GAME OVER";
		eventDisplayTime = 10f;
		blinkTime = blinkLength;

		// Hidden only after its position has been used to place the explosion.
		CarControls.Instance.gameObject.SetActiveRecursively(false);

		retryButton.SetActiveRecursively(true);
	}

	public void FlipEvent()
	{
		int dude = Random.Range(0, 5);
		// Rerolls with a fresh random member until it lands on one not marked DEAD.
		if(dudeText[dude].Text == "DEAD")
		{
			FlipEvent();
			return;
		}

		// No sickness time is set, so this label is cleared when the message expires.
		dudeText[dude].Text = "BROKEN ARM";
		eventText.Text = dudeNames[dude] + " has a broken arm.";
		eventDisplayTime = 4f;
		blinkTime = blinkLength;
		dudeHealth[dude] -= 20;
		dudeHealthBars[dude].TruncateRight(dudeHealth[dude]/100f);
	}

	public void CityEvent()
	{
		int rand = Random.Range(0,2);

		switch(rand)
		{
			case 0:
				FoodEvent();
			break;

			case 1:
				RestEvent();
			break;
		}
	}

	public void LocationEvent()
	{
		int rand = Random.Range(0,2);

		switch(rand)
		{
			case 0:
				FoodEvent();
			break;

			case 1:
				Typhoid();
			break;
		}
	}

	public void FoodEvent()
	{
		// Random.Range with ints excludes the upper bound, giving 100 to 200 oz in steps of 10.
		int numOz = Random.Range(10, 21) * 10;
		eventText.Text = "You traded for " + numOz + "oz. of food.";
		eventDisplayTime = 4f;
		blinkTime = blinkLength;
		food += numOz;
		audioSource.PlayOneShot(messageSound);
	}

	public void RestEvent()
	{
		eventText.Text = "You rest in town for 3 days.";
		eventDisplayTime = 4f;
		blinkTime = blinkLength;

		for(int n = 0; n < 5; n++)
		{
			if(dudeText[n].Text != "DEAD")
			{
				// Living members only: adds 30 health, capped at 100, and cures any sickness.
				dudeHealth[n] = Mathf.Min(dudeHealth[n] + 30, 100);
				dudeSick[n] = 0;
				dudeHealthBars[n].TruncateRight(dudeHealth[n] / 100f);
			}
		}
		audioSource.PlayOneShot(messageSound);
	}

	public void Typhoid()
	{
		int dude = Random.Range(0, 5);
		if(dudeText[dude].Text == "DEAD")
		{
			Typhoid();
			return;
		}

		dudeText[dude].Text = "TYPHOID";
		eventText.Text = "Angry survivors give " + dudeNames[dude] + " typhoid.";
		eventDisplayTime = 4f;
		// Restarting both timers makes the message and the sick label blink a full period from
		// now.
		blinkTime = sickBlinkTime = blinkLength;
		dudeSick[dude] = 5;
		dudeHealthBars[dude].TruncateRight(dudeHealth[dude]/100f);
		dudeHealthBars[dude].PlayAnim("Sick");
		dudeIcons[dude].PlayAnim("Sick");
		audioSource.PlayOneShot(badSound);

	}

	public void Dysentery()
	{
		int dude = Random.Range(0, 5);
		if(dudeText[dude].Text == "DEAD")
		{
			Dysentery();
			return;
		}

		dudeText[dude].Text = "DYSENTERY";
		eventText.Text = dudeNames[dude] + " has dysentery.";
		eventDisplayTime = 4f;
		blinkTime = sickBlinkTime = blinkLength;
		dudeSick[dude] = 10;
		dudeHealthBars[dude].TruncateRight(dudeHealth[dude]/100f);
		dudeHealthBars[dude].PlayAnim("Sick");
		dudeIcons[dude].PlayAnim("Sick");
		audioSource.PlayOneShot(badSound);
	}

	public void SafeHaven()
	{
		safeHavenMessage.SetActiveRecursively(true);
		// Twice the FoodEvent amount: 200 to 400 oz in steps of 20.
		int numOz = Random.Range(10, 21) * 20;
		eventText.Text = "You stocked up on food.";
		eventDisplayTime = 4f;
		blinkTime = blinkLength;
		food += numOz;
		titleText.SetActiveRecursively(false);
		audioSource.PlayOneShot(messageSound);

		// Clears every location's visited flag and sets the spawner to reverse, which FuckZombie
		// reads whenever a zombie is enabled.
		foreach(FuckLocation fl in fuckLocations)
		{
			fl.bVisited = false;
		}

		FuckSpawner.Instance.bReverse = true;

	}

	public void Win()
	{
		winText.SetActiveRecursively(true);
		audioSource.PlayOneShot(messageSound);

	}
}
