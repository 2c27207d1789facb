/*
 * Confirms the player's starting resource picks and leaves the resource screen. Each frame it
 * greys out and disables its own button until every hour in the shared ResourceManager pool has
 * been spent. When pressed, InitTransition reads every object tagged ResourceBar and writes their
 * counts into Stats. It logs those counts, then overwrites them with scaled amounts. Finally it
 * sets fixed scrap and flags, saves, and loads either the title scene or the road, depending on
 * tutorial progress.
 */
using UnityEngine;

public class InvOkay : MonoBehaviour {
	
	public ResourceManager _resourceManager;
	


	void OnDestroy()
	{
		_resourceManager = null;
	}
	// Use this for initialization
	void Start () {
		// Falls back to a scene lookup by object name when no manager was assigned in the
		// inspector; Update reads it every frame, so it must exist by then.
		if(_resourceManager == null)
		{
			_resourceManager = GameObject.Find("ResourceManager").GetComponent<ResourceManager>();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The button is usable only once CurrentHours has reached TotalHours, that is, when no
		// hours are left to allocate.
		if(_resourceManager.CurrentHours < _resourceManager.TotalHours)
		{
			GetComponent<UIButton>().controlIsEnabled = false;
			GetComponentInChildren<SpriteText>().Color = new Color(145/255.0f,145/255.0f,145/255.0f);
		}
		else
		{
			GetComponent<UIButton>().controlIsEnabled = true;
			GetComponentInChildren<SpriteText>().Color = new Color(1.0f,1.0f,1.0f);
		}	
	}
	
	public void InitTransition()
	{
		GameObject[] bars = GameObject.FindGameObjectsWithTag("ResourceBar");
		foreach(GameObject bar in bars)
		{
			ResourceBar temp = bar.GetComponent<ResourceBar>();
			
			// The first pass stores the raw 0-10 bar counts so the log call below records the
			// picks before scaling.
			switch(temp._resourceType)
			{
			case eResource.Fuel:
				Stats.Fuel = temp.number;
				break;
			case eResource.Food:
				Stats.Food = temp.number;
				break;
			case eResource.Medkit:
				Stats.Medkit = temp.number;
				break;
			case eResource.Muffler:
				Stats.Muffler = temp.number;
				break;
			case eResource.Battery:
				Stats.Battery = temp.number;
				break;
			case eResource.Tire:
				Stats.Tire = temp.number;
				break;
			case eResource.Ammo:
				Stats.Ammo = temp.number;
				break;
			case eResource.Money:
				Stats.Money = temp.number;
				break;
			default:
				break;
			};
		}
		
		Stats.LogPlayerStats(Stats.PlayerStatLogType.LOG_GameStartResources);
		
		// The second pass replaces each raw count with number * numScale; for example, a bar with
		// number 3 and numScale 5 logs 3 but leaves 15 in Stats.
		foreach(GameObject bar in bars)
		{
			ResourceBar temp = bar.GetComponent<ResourceBar>();
			
			switch(temp._resourceType)
			{
			case eResource.Fuel:
				Stats.Fuel = temp.number * temp.numScale;
				break;
			case eResource.Food:
				Stats.Food = temp.number * temp.numScale;
				break;
			case eResource.Medkit:
				Stats.Medkit = temp.number * temp.numScale;
				break;
			case eResource.Muffler:
				Stats.Muffler = temp.number * temp.numScale;
				break;
			case eResource.Battery:
				Stats.Battery = temp.number * temp.numScale;
				break;
			case eResource.Tire:
				Stats.Tire = temp.number * temp.numScale;
				break;
			case eResource.Ammo:
				Stats.Ammo = temp.number * temp.numScale;
				break;
			case eResource.Money:
				Stats.Money = temp.number * temp.numScale;
				break;
			default:
				break;
			};
		}
		
		Stats.Scrap = 10;
		
		// These flags are only cleared here, never set to true, so a zero amount keeps whatever
		// value the flag already had.
		if(Stats.Money > 0)
		{
			Stats.NoMoney = false;
		}
		
		if(Stats.Food > 0)
		{
			Stats.NoFood = false;
		}
		
		// Anything short of a finished tutorial marks the resource step complete and returns to
		// Title, so a later LoadGame sees TUT_ResourceEnd.
		if(Stats.TutorialState != Stats.eTutorialState.TUT_Done)
		{
			Stats.TutorialState = Stats.eTutorialState.TUT_ResourceEnd;
			Stats.Save();
			GameManager.Transition ("Title");
		}
		else
		{
			// The finished-tutorial path starts a fresh trip: distance is reset to zero and the
			// save is written before the road scene loads.
			Stats.bTutorial = false;
			Stats.Distance = 0;
			Stats.Save();
			GameManager.Transition ("Road");
		}
	}
}
