/*
 * Shows a point-of-interest encounter as a scrolling list and carries out the event script of
 * whichever choice button is pressed. Start picks the encounter, either one named through the
 * GameManager conv* fields or a random one. PopulateScrollList fills the list with its text and
 * one button per choice whose requirement holds. Each choice has an underscore-separated event
 * string that CheckRequired, CheckSpending and Choice each split into tokens and read as commands.
 * Resource, amount, player and car upgrade stay in fields so that text placeholders and later
 * commands see the same values, including across a ReturnTo into a later scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class PointOfInterest : MonoBehaviour{
	
	public GameObject	poiText;
	public GameObject	poiChoice;
	public GameObject	topGarland;
	public GameObject	bottomGarland;
	public 	GameObject	scrollWarning;
	
	private UIScrollList	scrollList;
	private int				scrollListSize;
	private int				index;
	private POI				currentPOI;
	private List<string>	strItems;
	private eResource		resource;
	private int				amount;
	private PartyMember		player;
	private CarUp			carUpgrade;
	private string			levelToLoad;
	
	/// <summary>
	/// Sets the object references held by this component to null when it is destroyed.
	/// </summary>
	void OnDestroy()
	{
		poiText = null;
		poiChoice = null;
		topGarland = null;
		bottomGarland = null;
		scrollWarning = null;
		scrollList = null;
		currentPOI = null;
		player = null;
		carUpgrade = null;
	}
	
	// Use this for initialization
	void Start () {
		strItems = new List<string>();
		
		scrollList = GetComponentInChildren<UIScrollList>();
		
		// A non-empty convGoTo means an earlier ReturnTo command asked to resume at a named
		// encounter. Values equal to Random, 0 or null count as unset and leave the local defaults
		// alone.
		if (!string.IsNullOrEmpty(GameManager.convGoTo))
		{
			index = POIinfo.Instance.GetPOIIndex(GameManager.convGoTo);
			if (GameManager.convResource != eResource.Random) { resource = GameManager.convResource; }
			if (GameManager.convAmount != 0) { amount = GameManager.convAmount; }
			if (GameManager.convPlayer != null) { player = GameManager.convPlayer; }
			if (GameManager.convCarUpgrade != null) { carUpgrade = GameManager.convCarUpgrade; }
			
			// The hand-off fields are reset after being read, so the next entry without a ReturnTo
			// gets a random encounter.
			GameManager.convResource = eResource.Random;
			GameManager.convAmount = 0;
			GameManager.convPlayer = null;
			GameManager.convCarUpgrade = null;
			GameManager.convGoTo = "";
		}
		else
		{
			index = POIinfo.Instance.GetRandomIndex();
		}
		currentPOI = POIinfo.Instance.POIList[index];
		PopulateScrollList();
	}
	
	// Update is called once per frame
	void Update () {
		// Choice buttons are added to the list later through ResizeButton, so this waits until
		// Count reaches the expected size. Once the bottom garland is added, Count is larger than
		// the size, so the garland is added only once per population.
		if(scrollListSize == scrollList.Count)
		{
			scrollList.AddItem(((GameObject)Instantiate(bottomGarland)));
		}
		
		// The warning is hidden when the content, less 80 units, fits in the screen height.
		// Otherwise it shows until the scroll position passes the fraction (extents-80)/extents.
		// For example, 800 units of content gives a threshold of 0.9.
		if(scrollList.ContentExtents - 80f < GameManager.ScreenWorldSize.y) { scrollWarning.SetActiveRecursively(false); }
		else if (scrollList.ScrollPosition < (scrollList.ContentExtents - 80f) / scrollList.ContentExtents )
		{ scrollWarning.SetActiveRecursively(true); }
		else{ scrollWarning.SetActiveRecursively(false); }
	}
	
	public void PopulateScrollList()
	{
		// Rebuilding starts from an empty list. A GoTo choice can call this again mid-scene.
		strItems.Clear();
		scrollList.ClearList(true);
		
		scrollList.AddItem(((GameObject)Instantiate(topGarland)));
		
		GameObject temp;
		string		tempStr;
		
		temp = (GameObject)Instantiate(poiText);
		tempStr = InsertStored(currentPOI.text);
		temp.GetComponentInChildren<SpriteText>().Text = tempStr;
		scrollList.AddItem(temp.GetComponent<UIListItemContainer>());
		
		// The expected count is the top garland, the text and every choice, less one for each
		// choice hidden below. For example, three choices with one hidden gives 4.
		scrollListSize = currentPOI.choice.Count + 2;
		
		for(int i = 0; i < currentPOI.choice.Count; ++i)
		{
			if(CheckRequired(i))
			{
				// Only choices that pass CheckRequired get a button.
				temp = (GameObject)Instantiate(poiChoice);
				tempStr = InsertStored(currentPOI.choice[i]);
				temp.GetComponentInChildren<UIButton>().Text = tempStr;
				temp.GetComponentInChildren<UIButton>().scriptWithMethodToInvoke = this;
				// The button calls its handler by name, so index i must match one of the Choice0
				// to Choice5 methods.
				temp.GetComponentInChildren<UIButton>().methodToInvoke = "Choice" + i;
				// A choice the player cannot pay for stays visible but is disabled and grey.
				if(!CheckSpending(i))
				{
					temp.GetComponentInChildren<UIButton>().controlIsEnabled = false;
					temp.GetComponentInChildren<SpriteText>().Color = new Color(0.5686275f, 0.5686275f, 0.5686275f);
				}
				// The button is given the list instead of being added here, which is why Update
				// checks scrollListSize.
				temp.GetComponentInChildren<ResizeButton>().scrolllistToAddToAfterReszise = scrollList;
			}
			else { --scrollListSize; }
		}
	}
	
	/// <summary>
	/// Replaces placeholder tokens with stored or random values. Replace swaps every match at once,
	/// so each loop only repeats if a substituted value itself contains its token.
	/// </summary>
	public string InsertStored(string text)
	{
		// %a is handled before %r, so it shows the amount as it was before %r might pick one.
		while(text.Contains("%a"))
		{
			text = text.Replace("%a", amount.ToString());
		}
		while(text.Contains("%r"))
		{
			// If no resource is stored yet, a random one is picked and stored along with an amount
			// for it. The same text in later calls then names the same resource.
			if(resource == eResource.Random) { resource = Stats.GetRandomResource(); amount = Stats.GetResourceAmount(resource, 1f);}
			text = text.Replace("%r", Stats.GetResourceString(resource, amount));
		}
		while(text.Contains("%p"))
		{
			// The player picked for %p is stored, so later text and "Player_%" commands refer to
			// the same member.
			if(player == null) { player = Stats.RandomPartyMember(ref Stats.players[0]); }
			text = text.Replace("%p", player.playerName);
		}
		while(text.Contains("%1"))
		{
			text = text.Replace("%1", Stats.players[1].playerName);
		}
		while(text.Contains("%2"))
		{
			text = text.Replace("%2", Stats.players[2].playerName);
		}
		while(text.Contains("%3"))
		{
			text = text.Replace("%3", Stats.players[3].playerName);
		}
		while(text.Contains("%4"))
		{
			text = text.Replace("%4", Stats.players[4].playerName);
		}
		while(text.Contains("%t"))
		{
			string str = "";
			// Random.Range with int bounds excludes the upper bound, so this is 0 to 9 and every
			// case can occur.
			switch (Random.Range(0, 10))
			{
			case 0: str = "It was an alien organism on board a Russian satellite fallen in Nebraska."; break;
			case 1: str = "It was a military bioweapon experiment gone awry."; break;
			case 2: str = "It's God's punishment for our Sins. Well, others' Sins."; break;
			case 3: str = "It all started from one of those fast food resturants new weird prion-sensitive additives mixed with a new aggressive variant of the Mad Cow disease."; break;
			case 4: str = "It's a parasitic fungus brought to America inside a shipment of Chinese Howdy Cat ripp-off merchandise."; break;
			case 5: str = "It was an innovative marketing campaign by the Federal Bureau for Real Estate Development in North America designed to bring life to the stagnating real estate industry."; break;
			case 6: str = "It's all from an evil corporation developing a new genetically engineered DNA recombinating beauty line of rejuvenating products."; break;
			case 7: str = "It's a French cure for the common cold gone awry."; break;
			case 8: str = "This is all a Democrat Voodoo ritual succesfuly performed by the spirit of Nixon channeled through a titi monkey."; break;
			case 9: str = "It's started with sumatran rat-monkey rabies inside Earl Grey Tea..."; break;
			}
			text = text.Replace("%t", str);
		}
		while(text.Contains("%f"))
		{
			string str = "";
			// Same 0 to 9 draw as for %t.
			switch (Random.Range(0, 10))
			{
			case 0: str = "They have taken to cannibalism."; break;
			case 1: str = "They have fallen prey to the sin of sexual relations before marriage."; break;
			case 2: str = "They have taken to worshipping the dark arts."; break;
			case 3: str = "They no longer have faith. I'm afraid they are too far gone."; break;
			case 4: str = "They have been swayed by the words of a heathen, acting as bandits and terrorizing passers by."; break;
			case 5: str = "They don't like my jokes."; break;
			case 6: str = "They keep the undead as pets and torture them for amusement. It sickens me."; break;
			case 7: str = "They are vegetarians."; break;
			case 8: str = "They carry out sacrifical rituals to some false god."; break;
			case 9: str = "They trick and capture newcomers, stealing all they have and forcing them back outside, naked as the day they were born. They might as well be killing them."; break;
			}
			text = text.Replace("%f", str);
		}
		return text;
	}
	
	/// <summary>
	/// Decides whether choice i is shown. Only the first "Requires" that is followed by "Player"
	/// matters: the choice is hidden when Stats.players at the next token's index is Dead. Any
	/// other "Requires" token is skipped, and with no such token the choice is shown.
	/// </summary>
	public bool CheckRequired(int i)
	{
		string tempStr = currentPOI.choiceEvent[i];
		strItems.Clear();
		int indexOf;
		// Splits on underscores, so "Requires_Player_2_Done" becomes [Requires, Player, 2, Done].
		while(tempStr.Contains("_"))
		{
			indexOf = tempStr.IndexOf("_");
			strItems.Add(tempStr.Substring(0, indexOf));
			tempStr = tempStr.Substring(indexOf + 1, tempStr.Length - indexOf - 1);
		}
		strItems.Add(tempStr);
		while (strItems.Count > 0)
		{
			if		(strItems[0] != "Requires") { strItems.RemoveRange(0, 1); }
			else if	(strItems.Count > 1 && strItems[1] == "Player")
			{
				if(Stats.players[ int.Parse(strItems[2]) ].condition == eCondition.Dead)
				{
					strItems.Clear();
					return false;
				}
				else
				{
					strItems.Clear();
					return true;
				}
			}
			else { strItems.RemoveRange(0, 1); }
		}
		strItems.Clear();
		return true;
	}
	
	/// <summary>
	/// Decides whether choice i is affordable, using the first "Spend" command. For example,
	/// "Spend_Fuel_-3" compares the stored fuel with |−3| = 3 and returns false if there is less.
	/// Without a Spend the choice is affordable.
	/// </summary>
	public bool CheckSpending(int i)
	{
		string tempStr = currentPOI.choiceEvent[i];
		strItems.Clear();
		int indexOf;
		while(tempStr.Contains("_"))
		{
			indexOf = tempStr.IndexOf("_");
			strItems.Add(tempStr.Substring(0, indexOf));
			tempStr = tempStr.Substring(indexOf + 1, tempStr.Length - indexOf - 1);
		}
		strItems.Add(tempStr);
		while (strItems.Count > 0)
		{
			if		(strItems[0] != "Spend") { strItems.RemoveRange(0, 1); }
			else
			{
				eResource resource;
				switch (strItems[1])
				{
				case "Food":		resource = eResource.Food;		break;
				case "Fuel":		resource = eResource.Fuel;		break;
				case "Medkit":		resource = eResource.Medkit;	break;
				case "Scrap":		resource = eResource.Scrap;		break;
				case "Battery":		resource = eResource.Battery;	break;
				case "Muffler":		resource = eResource.Muffler;	break;
				case "Tire":		resource = eResource.Tire;		break;
				case "Ammo":		resource = eResource.Ammo;		break;
				case "Money":		resource = eResource.Money;		break;
				// An unrecognised name, such as "Random", checks against a randomly chosen
				// resource.
				default:			resource = Stats.GetRandomResource();		break;
				}
				
				
				if(Stats.GetResource(resource) < Mathf.Abs(int.Parse(strItems[2])))
				{
					strItems.Clear();
					return false;
				}
				else
				{
					strItems.Clear();
					return true;
				}
			}
		}
		strItems.Clear();
		return true;
	}
	
	/// <summary>
	/// UIButton calls these by name, as set in PopulateScrollList, and each one forwards its index.
	/// </summary>
	public void Choice0(){ Choice(0); }
	public void Choice1(){ Choice(1); }
	public void Choice2(){ Choice(2); }
	public void Choice3(){ Choice(3); }
	public void Choice4(){ Choice(4); }
	public void Choice5(){ Choice(5); }
	
	/// <summary>
	/// Runs the tokens of choice i in order as commands. Each command removes its own fixed number
	/// of tokens, and the loop ends when none remain. An unknown command or sub-command logs an
	/// error and stops, so the tokens after it are never run.
	/// </summary>
	public void Choice( int i )
	{
		string tempStr = currentPOI.choiceEvent[i];
		List<string> strItems = new List<string>();	// its own: a GoTo's PopulateScrollList clears the field
		int indexOf;
		while(tempStr.Contains("_"))
		{
			Debug.Log(tempStr);
			indexOf = tempStr.IndexOf("_");
			strItems.Add(tempStr.Substring(0, indexOf));
			tempStr = tempStr.Substring(indexOf + 1, tempStr.Length - indexOf - 1);
		}
		strItems.Add(tempStr);
		while (strItems.Count > 0)
		{
			foreach(string tmp in strItems)
			{
				Debug.Log(tmp);
			}
			if (strItems[0] == "GoTo")
			{
				// Switches to the named encounter and rebuilds the list, then keeps running any
				// remaining tokens.
				index = POIinfo.Instance.GetPOIIndex(strItems[1]);
				currentPOI = POIinfo.Instance.POIList[index];
				strItems.RemoveRange(0, 2);
				PopulateScrollList();
			}
			else if (strItems[0] == "ReturnTo")
			{
				// Stashes the current values and target for Start in a later scene. Nothing
				// changes scene here, so a following Done is what leaves.
				if (resource != eResource.Random) { GameManager.convResource = resource; }
				if (amount != 0) { GameManager.convAmount = amount; }
				if (player != null) { GameManager.convPlayer = player; }
				if (carUpgrade != null) { GameManager.convCarUpgrade = carUpgrade; }
				GameManager.convGoTo = strItems[1];
				
				strItems.RemoveRange(0, 2);
			}
			else if (strItems[0] == "Done")
			{
				// With no level set, the scene goes to "Road".
				if(string.IsNullOrEmpty(levelToLoad)) 	{ GameManager.Transition("Road"); }
				else 					{ GameManager.Transition(levelToLoad); }
				strItems.RemoveRange(0, 1);
			}
			else if (strItems[0] == "Resource" ||
					 strItems[0] == "Spend")
			{
				// A Spend is applied the same way as a Resource gain. The amount is passed to
				// GiveResource exactly as parsed, sign included.
				switch (strItems[1])
				{
				case "Food":		resource = eResource.Food;		break;
				case "Fuel":		resource = eResource.Fuel;		break;
				case "Medkit":		resource = eResource.Medkit;	break;
				case "Scrap":		resource = eResource.Scrap;		break;
				case "Battery":		resource = eResource.Battery;	break;
				case "Muffler":		resource = eResource.Muffler;	break;
				case "Tire":		resource = eResource.Tire;		break;
				case "Ammo":		resource = eResource.Ammo;		break;
				case "Money":		resource = eResource.Money;		break;
				default:			resource = Stats.GetRandomResource();		break;
				}
				
				// "lo,hi" gives a random amount with both ends included. For example, "2,5" calls
				// Random.Range(2, 6) and yields 2 to 5.
				if(strItems[2].Contains(","))
				{
					indexOf = strItems[2].IndexOf(",");
					string lower = strItems[2].Substring(0, indexOf);
					string upper = strItems[2].Substring(indexOf + 1, strItems[2].Length - indexOf - 1);
					amount = Random.Range(int.Parse(lower), int.Parse(upper) + 1);
				}
				else
				{
					amount = int.Parse(strItems[2]);
				}
				// For a Random resource the parsed amount is passed to GetResourceAmount, which
				// turns it into the amount actually given.
				if(strItems[1] == "Random")
				{
					amount = Stats.GetResourceAmount(resource, amount);
				}
				Stats.GiveResource(resource, amount);
				strItems.RemoveRange(0, 3);
			}
			else if(strItems[0] == "Player")
			{
				bool bAll = false;
				// A number picks Stats.players at that index. "%" reuses the stored player, or
				// draws one if none is stored. "All" applies the effect to every entry in
				// Stats.players.
				if(strItems[1] != "%" && strItems[1] != "All") { player = Stats.players[int.Parse(strItems[1])]; }
				else if (strItems[1] == "All") { bAll = true; }
					
				if(strItems[1] == "%" && player == null) { player = Stats.RandomPartyMember(ref Stats.players[0]); }
				
				if(bAll)
				{
					// Health takes a fourth token with the change, so it removes four tokens. Kill
					// removes three.
					if(strItems[2] == "Health") { foreach(PartyMember ptmem in Stats.players) { ptmem.ChangeHealth(int.Parse(strItems[3])); }		strItems.RemoveRange(0, 4); }
					else if (strItems[2] == "Kill") { foreach(PartyMember ptmem in Stats.players) { ptmem.Kill(); }		strItems.RemoveRange(0, 3); }
					else { Debug.LogError("Error: " + strItems[2]); break; }
				}
				else
				{
					if(strItems[2] == "Health") { player.ChangeHealth(int.Parse(strItems[3]));		strItems.RemoveRange(0, 4); }
					else if (strItems[2] == "Kill") { player.Kill();		strItems.RemoveRange(0, 3); }
					else if (strItems[2] == "Dysentery") { player.condition = eCondition.Sick; player.sickness = "dysentery"; player.sicknessTerm = 6;		strItems.RemoveRange(0, 3); }
					else { Debug.LogError("Error: " + strItems[2]); break; }
				}
			}
			else if (strItems[0] == "Car")
			{
				if (strItems[1] == "Health")
				{
					// Same inclusive "lo,hi" range parsing as for resources.
					if(strItems[2].Contains(","))
					{
						indexOf = strItems[2].IndexOf(",");
						string lower = strItems[2].Substring(0, indexOf);
						string upper = strItems[2].Substring(indexOf + 1, strItems[2].Length - indexOf - 1);
						amount = Random.Range(int.Parse(lower), int.Parse(upper) + 1);
					}
					else
					{
						amount = int.Parse(strItems[2]);
					}
					Stats.CarHealth += amount;
					strItems.RemoveRange(0, 3);
				}
				else { Debug.LogError("Error: " + strItems[1]); break; }
			}
			else if (strItems[0] == "Store" )
			{
				// Store only picks the player for later text and commands. Three tokens are
				// removed even when the second token is not Player.
				if(strItems[1] == "Player")
				{
					if( strItems[2] == "%") { player = Stats.RandomPartyMember(ref Stats.players[0]); }
					else { player = Stats.players[int.Parse(strItems[2])]; }
				}
				strItems.RemoveRange(0, 3);
			}
			else if (strItems[0] == "Combat")
			{
				// Each combat name starts a preset template with fixed arguments. The two tokens
				// are removed even when the name is not recognised.
				switch (strItems[1])
				{
				case "Scavenge":		Stats.LaunchCombat( Stats.CombatTemplate.ScavengeTemplate(40f, 4, 6, 16, 0.2f, 0.2f, .05f, 5f, 35f, .05f, 5f, 35f, 1f, Stats.LocationType.LOC_NoOverride, "ScavengeTemplate") );		break;
				case "Survive":			Stats.LaunchCombat( Stats.CombatTemplate.SurviveTemplate(40f, 0, 6, 18, 0.2f, 0.2f, 0f, 5f, 35f, 0f, 5f, 35f, 1f, Stats.LocationType.LOC_NoOverride, "SurviveTemplate") );		break;
				case "CloseEncounter":	Stats.LaunchCombat( Stats.CombatTemplate.CloseEncounterTemplate() );																												break;
				case "Hostage":			Stats.LaunchCombat( Stats.CombatTemplate.HostageTemplate() );																														break;
				case "Shootout":		Stats.LaunchCombat( Stats.CombatTemplate.ShootoutTemplate(0, 0, 0, 4, 0.0f, 0.0f, 0.0f, 5, 35, 0.0f, 5f, 35f, 1f, Stats.LocationType.LOC_NoOverride, "ShootoutTemplate") );		break;
				case "BossBear":		Stats.LaunchCombat( Stats.CombatTemplate.BearTemplate(60f, 4, 6, 12, 0.2f, 0.2f, 1.0f, 5f, 35f, 0f, 5f, 35f, 1f, Stats.LocationType.LOC_NoOverride, "BearTemplate") );				break;
				case "BossDeer":		Stats.LaunchCombat( Stats.CombatTemplate.DeerTemplate(40f, 0, 0, 20, 0f, 0f, 0f, 5f, 35f, 0f, 5f, 35f, 1f, Stats.LocationType.LOC_NoOverride, "DeerTemplate") );				break;
				case "BossDogs":		Stats.LaunchCombat( Stats.CombatTemplate.DogTemplate(60f, 4, 6, 12, 0.2f, 0.2f, 0.0f, 5f, 35f, 1.0f, 5f, 35f, 1f, Stats.LocationType.LOC_NoOverride, "DogTemplate") );			break;
				case "Travel":			Stats.LaunchCombat( Stats.CombatTemplate.TravelTemplate(0, 0, 12, 30, 0.2f, 0.2f, 0.0f, 5f, 35f, 0.0f, 5f, 35f, 3f, Stats.LocationType.LOC_NoOverride, "TravelTemplate") );					break;
				case "Turret":			Stats.LaunchCombat( Stats.CombatTemplate.TurretTemplate(0, 0, 0, 12, 0.2f, 0.2f, 0.0f, 0, 0, 0.0f, 5f, 35f, 1f, Stats.LocationType.LOC_NoOverride, "TurretTemplate") );					break;
				case "Defend":			Stats.LaunchCombat( Stats.CombatTemplate.DefendTemplate(0, 0, 0, 15, 0.2f, 0.2f, 0.0f, 0, 0, 0.0f, 0, 0, 1f, Stats.LocationType.LOC_NoOverride, "DefendTemplate") );					break;
				case "PutDown":			Stats.LaunchCombat( Stats.CombatTemplate.PutDownTemplate() );			break;
				default:				Debug.LogError("ERROR: combat " + strItems[1] + "not recognized");		break;
				}
				strItems.RemoveRange(0, 2);
			}
			else if (strItems[0] == "CarUpgrade")
			{
				if(strItems[1] == "%")
				{
					// The upgrade is kept in carUpgrade, so a later ReturnTo can pass it on.
					carUpgrade = Stats.GetRandomCarUpgrade();
				}
				else
				{
					carUpgrade = Stats.GetCarUpgrade( int.Parse(strItems[1]) );
				}
				Stats.AttemptGiveCarUpgrade(carUpgrade);
				strItems.RemoveRange(0, 2);
			}
			else if (strItems[0] == "Special")
			{
				if(strItems[1] == "Baby")
				{
					Stats.Baby = true;
				}
				else
				{ Debug.LogError("ERROR: special " + strItems[1] + "not recognized");}
				strItems.RemoveRange(0, 2);
			}
			else if (strItems[0] == "Requires") { strItems.RemoveRange(0, 3); }
			else { Debug.LogError("Error: " + strItems[0]); break; }
		}
	}
}
