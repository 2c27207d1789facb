/*
 * Builds the town scene on a menu panel from a set of image objects. On enable it hides everything
 * and flags a delayed update. The next Update either replays the stored layout, when the landmark
 * count matches the town last drawn, or rolls a new random layout and records it. storedDisplay
 * holds one flag per image, indexed as ReloadCurrentDisplay lists them, so reopening the panel in
 * the same town shows the same scene.
 */
using UnityEngine;

public class TownPanel : MonoBehaviour {
	
	/// <summary>
	/// Landmark count at the time the current layout was rolled, compared against GPS to tell a new
	/// town from a reopened panel.
	/// </summary>
	private int currentTown;
	/// <summary>
	/// 24 flags, one per image slot: 0–5 fixed scenery, 6–15 random props, 16–17 extras tied to
	/// props, 18–23 people.
	/// </summary>
	private bool[] storedDisplay;
	public GameObject images;		//The parent object holding all of the images
	public GameObject autoShopButton;
	public GameObject combatTrainerButton;
	public bool bDelayUpdate;
	
	public GameObject city;
	public GameObject forest;
	public GameObject pole;
	public GameObject wall;
	public GameObject tire;
	public GameObject weapons;
	public GameObject tarp1;
	public GameObject clothes;
	public GameObject tarp2;
	public GameObject poster;
	public GameObject roll;
	public GameObject person5;
	public GameObject cart;
	public GameObject backpack;
	public GameObject merchant;
	public GameObject goods;
	public GameObject person4;
	public GameObject gasCan;
	public GameObject saleTable;
	public GameObject vespa;
	public GameObject person1;
	public GameObject person2;
	public GameObject person3;
	public GameObject person6;

	void OnDestroy()
	{
		images = null;
		autoShopButton = null;
		city = null;
		forest = null;
		pole = null;
		wall = null;
		tire = null;
		weapons = null;
		tarp1 = null;
		clothes = null;
		tarp2 = null;
		poster = null;
		roll = null;
		person5 = null;
		cart = null;
		backpack = null;
		merchant = null;
		goods = null;
		person4 = null;
		gasCan = null;
		saleTable = null;
		vespa = null;
		person1 = null;
		person2 = null;
		person3 = null;
		person6 = null;
	}
	
	// Use this for initialization
	void Awake () {
		storedDisplay = new bool[24];
		images.SetActiveRecursively(false);
		
	}
	
	void OnEnable()
	{
		// Layout work is deferred to Update, so it runs on a later frame than the one that turns
		// the panel on.
		bDelayUpdate = true;
		images.SetActiveRecursively(false);
		if(GameManager.AtCity)
		{
			// In a city, or without the expansion, the combat trainer is hidden; otherwise the
			// auto shop is hidden. Neither is turned back on here.
			if(GPS.Instance.IsCity() || !Stats.bOwnsEndlessExpansion)
				combatTrainerButton.SetActiveRecursively(false);
			else
				autoShopButton.SetActiveRecursively(false);
		}
	}

	void Update()
	{
		if(bDelayUpdate)
		{
			bDelayUpdate = false;
			if(!GameManager.AtCity)
				Debug.LogError("This should not be on");
			else
			{
				// The same count means the same town, so the saved flags are replayed instead of
				// re-rolled.
				if(GPS.Instance.LandmarkCount() == currentTown)
				{
					Debug.Log("Reload Current Display");
					ReloadCurrentDisplay();
				}else
				{
					Debug.Log("Calculate New Display");
					CalculateNewTownDisplay();
					// Recorded after the roll, so the next enable in this town takes the reload
					// path.
					currentTown = GPS.Instance.LandmarkCount();
				}
			}
		}
	}
	
	public void ReloadCurrentDisplay()
	{
		// Hides every child, then re-activates only the parent, so each image below can be
		// switched on one by one.
		images.SetActiveRecursively(false);
		images.SetActive(true);
		
		city.active = 		storedDisplay[0];
		forest.active = 	storedDisplay[1];
		pole.active = 		storedDisplay[2];
		wall.active = 		storedDisplay[3];
		saleTable.active = 	storedDisplay[4];
		merchant.active = 	storedDisplay[5];
		tire.active = 		storedDisplay[6];
		weapons.active = 	storedDisplay[7];
		tarp1.active = 		storedDisplay[8];
		tarp2.active = 		storedDisplay[9];
		poster.active = 	storedDisplay[10];
		roll.active = 		storedDisplay[11];
		cart.active = 		storedDisplay[12];
		gasCan.active = 	storedDisplay[13];
		goods.active = 		storedDisplay[14];
		vespa.active = 		storedDisplay[15];
		clothes.active = 	storedDisplay[16];
		backpack.active = 	storedDisplay[17];
		person1.active = 	storedDisplay[18];
		person2.active = 	storedDisplay[19];
		person3.active = 	storedDisplay[20];
		person4.active = 	storedDisplay[21];
		person5.active = 	storedDisplay[22];
		person6.active = 	storedDisplay[23];
	}
	
	
	//Generate # of random items and # of people based on
	//	randomly generated items etc and whether we're
	//	in a city or not
	public void CalculateNewTownDisplay()
	{
		images.SetActiveRecursively(false);
		images.SetActive(true);
		// A fresh array, so flags from the last town never carry over and unset slots stay false.
		storedDisplay = new bool[24];
		
		int randomImagesToDisplay;
		int randomPeopleToDisplay;
		
		if(GPS.Instance.IsCity())//If we're in a city
		{
			city.active = 	storedDisplay[0] =	true;
			forest.active =	storedDisplay[1] = false;
			pole.active = 	storedDisplay[2] = 	false;
			
			// The integer Range excludes its max, so cities get 6–10 props and 4–6 people; outside
			// cities the same rule gives 2–6 props and 1–3 people.
			randomImagesToDisplay = Random.Range(6,11);
			randomPeopleToDisplay = Random.Range(4,7);
			Debug.Log("Things: " + randomImagesToDisplay + " People: " + randomPeopleToDisplay);
		}else//Not in a city
		{
			city.active =	storedDisplay[0] = false;
			// The forest appears only when Distance is between 1674 and 4252 inclusive, and only
			// then can the pole show, at a 30% chance.
			if(Stats.Distance < 1674 || Stats.Distance > 4252)
				forest.active = storedDisplay[1] = false;
			else
			{
				forest.active =	storedDisplay[1] = true;
				pole.active = 	storedDisplay[2] = 	Rand(0.3f);
			}
			
			randomImagesToDisplay = Random.Range(2,7);
			randomPeopleToDisplay = Random.Range(1,4);
			Debug.Log("Things: " + randomImagesToDisplay + " People: " + randomPeopleToDisplay);
		}
		
		wall.active = 		storedDisplay[3] =	true;
		saleTable.active = 	storedDisplay[4] =	true;
		merchant.active =	storedDisplay[5] =	true;
		
		
		//For a random number of images, choose an image that hasn't already been displayed
		while(randomImagesToDisplay > 0)
		{
			// Maps to slots 6–15, and a slot already used is drawn again. At most 10 props are
			// requested and there are 10 slots, so the loop always finds a free one.
			int rand = Random.Range(1,11);//1-10
			if(storedDisplay[5+rand] == false)
			{
				switch(5+rand)
				{
					case 6:
						tire.active = true;
						break;
					case 7:
						weapons.active = true;
						break;
					case 8:
						tarp1.active = true;
						// Clothes can only appear on top of tarp1, at 50%. Its flag is stored here
						// because slot 16 is outside the loop's range.
						clothes.active = storedDisplay[16] = Rand(0.5f);
						break;
					case 9:
						tarp2.active = true;
						break;
					case 10:
						poster.active = true;
						break;
					case 11:
						roll.active = true;
						break;
					case 12:
						cart.active = true;
						backpack.active = storedDisplay[17] = Rand(0.5f);
						break;
					case 13:
						gasCan.active = true;
						break;
					case 14:
						goods.active = true;
						break;
					case 15:
						vespa.active = true;
						break;
					default:
						break;
				}
				
				storedDisplay[5+rand] = true;
				--randomImagesToDisplay;
			}
		}
		
		
		//For a random mumber of people, choose a person that hasn't already been displayed
		while(randomPeopleToDisplay > 0)
		{
			// Maps to slots 18–23. At most 6 people are requested, one per slot, so this loop also
			// ends.
			int rand = Random.Range(1,7);//1-6
			
			if(storedDisplay[17+rand] == false)
			{
				switch(17+rand)
				{
					case 18:
						person1.active = true;
						break;
					case 19:
						person2.active = true;
						break;
					case 20:
						person3.active = true;
						break;
					case 21:
						person4.active = true;
						// Person4 and person5 switch goods and roll on and store them, which can
						// add props beyond the rolled count.
						goods.active = storedDisplay[14] = true;
						break;
					case 22:
						person5.active = true;
						roll.active = storedDisplay[11] = true;
						break;
					case 23:
						person6.active = true;
						break;
				}
				
				storedDisplay[17+rand] = true;
				--randomPeopleToDisplay;
			}
		}
	}
	
	/// <summary>
	/// Returns true with probability about chancePerc, so 0.3 gives roughly 30%.
	/// </summary>
	public bool Rand(float chancePerc)
	{
		return Random.Range(0f, 1f) < chancePerc;
	}

	
}
