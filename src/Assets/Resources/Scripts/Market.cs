/*
 * Builds and stores the state of a trading stop: prices, stock, offered jobs, a car upgrade and a
 * combat tech. All of it is held in static fields, so other code reads it without an instance.
 * GenerateMarket rolls prices and stock from travel progress and from whether the stop is a city,
 * GenerateJobs fills Jobs, and Value, SellValue and Supply answer lookups. Purchases go through
 * RemoveSupply, which saves at once. Save writes everything as one comma-separated string, and
 * Load reads it back in the same field order, rebuilding jobs through GenerateJob.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PreviewLabs;

/// <summary>
/// Zombie Outrun!!!
/// 
/// Game Code
/// </summary>
public class Market : MonoBehaviour {

	/// <summary>
	/// Static, so the list outlives any one component; GenerateJobs puts two entries in it in a
	/// city and one elsewhere, and Save stores no more than the first two.
	/// </summary>
	public static List<Job> Jobs;
	public static CarUp carUpgrade;
	
	/// <summary>
	/// The value fields are whole-number prices rolled by GenerateMarket or restored by Load.
	/// </summary>
	public static int valueUpgrade = 0;
	public static float baseValueUpgrade  = 50.0f;
	public static CombatTech combatTech;
	
	public static int supplyAmmo;
	public static int supplyFood;
	public static int supplyFuel;
	public static int supplyMedkit;
	public static int supplyScrap;
	public static int supplyMuffler;
	public static int supplyTire;
	public static int supplyBattery;

	public static int valueAmmo;
	public static float baseValueAmmo 	= 0.6f;	// Price per each
	
	public static int valueFood;
	public static float baseValueFood 	= 0.5f;	// Price per each
	
	public static int valueFuel;
	public static float baseValueFuel 	= 15.0f;	// Price per each
	
	public static int valueMedkit;
	public static float baseValueMedkit = 30.0f;	// Price per each
	
	public static int valueScrap;	
	public static float baseValueScrap 	= 6.0f;	// Price per each

	public static int valueMuffler;	
	public static float baseValueMuffler 	= 40.0f;	// Price per each

	public static int valueTire;	
	public static float baseValueTire 	= 40.0f;	// Price per each

	public static int valueBattery;	
	public static float baseValueBattery 	= 40.0f;	// Price per each

	/// <summary>
	/// Not scaled from a base value of its own but derived from valueScrap in GenerateMarket.
	/// </summary>
	public static int valueRepairs;	// Scrap scales with price per repair
	
	// Carrying a job request
	public static eResource JobResource;
	/// <summary>
	/// Saved and loaded together with JobResource as part of the market string.
	/// </summary>
	public static int JobAmount;

	/// <summary>
	/// Plain data holder; combat names the encounter type ("Shootout", "Travel" or "Defense"), and
	/// title and description are text picked from combat and difficulty.
	/// </summary>
	public class Job
	{		
		public string combat;
		public string title;
		public string description;
		public eResource payment;
		public int amount;
		public int difficulty;
	}
	
	void OnDestroy()
	{
		// Clears the shared static references when this component is destroyed; the number fields
		// keep their values.
		Jobs = null;
		carUpgrade = null;
	}
			
	/// <summary>
	/// Reads Stats.Distance, the GPS route total and IsCity, so Stats and GPS.Instance must be
	/// ready before this runs.
	/// </summary>
	public static void GenerateMarket()
	{
		// Value increases as we go
		float value_mod = (Stats.Endless == false) ? (1 + ((2 * Stats.Distance)/(GPS.Instance.TotalDistance))) : (1 + (Stats.Distance/(GPS.Instance.TotalDistance)));

		// value_mod grows with distance: it reaches 3 when Distance equals TotalDistance on a
		// normal run, or 2 in Endless mode. Halfway on a normal run gives 1 + 2*0.5 = 2, so a base
		// upgrade of 50 with a roll of 1.0 costs 100. Each price gets its own 0.8 to 1.2 roll and
		// is truncated to int.
		valueUpgrade		= (int)(baseValueUpgrade * value_mod * UnityEngine.Random.Range(0.8f, 1.2f));
		// Ammo and food prices are multiplied by 20 and 10, the same bundle sizes supply is
		// rounded to at the end; with value_mod 1 and a roll of 1.0, ammo is 0.6*20 = 12 and food
		// 0.5*10 = 5.
		valueAmmo 			= (int)((baseValueAmmo * value_mod * UnityEngine.Random.Range(0.8f, 1.2f)) * 20);
		valueFood 			= (int)((baseValueFood * value_mod * UnityEngine.Random.Range(0.8f, 1.2f)) * 10);
		valueFuel 			= (int)(baseValueFuel * value_mod * UnityEngine.Random.Range(0.8f, 1.2f));
		valueMedkit 		= (int)(baseValueMedkit * value_mod * UnityEngine.Random.Range(0.8f, 1.2f));
		valueScrap 			= (int)(baseValueScrap * value_mod * UnityEngine.Random.Range(0.8f, 1.2f));
		valueMuffler 		= (int)(baseValueMuffler * value_mod * UnityEngine.Random.Range(0.8f, 1.2f));
		valueTire 			= (int)(baseValueTire * value_mod * UnityEngine.Random.Range(0.8f, 1.2f));
		valueBattery 		= (int)(baseValueBattery * value_mod * UnityEngine.Random.Range(0.8f, 1.2f));
		// Repairs get a second roll on top of the already rolled scrap price, times five; a scrap
		// price of 6 gives between 24 and 36.
		valueRepairs       = (int)(valueScrap * 5 * UnityEngine.Random.Range(0.8f, 1.2f));
		
		// Supply is for the raw resource, not the individual items, so actual total supply will vary for all
		carUpgrade = Stats.GetRandomCarUpgrade();		
		combatTech = CombatTraining.Instance.GetRandom();
		// The int overload of Random.Range excludes the maximum, so basic resources use an amount
		// roll of 1 to 5 while the car parts below use 0 or 1.
		supplyAmmo = Stats.GetResourceAmount(eResource.Ammo, UnityEngine.Random.Range(1, 6));
		supplyFood = Stats.GetResourceAmount(eResource.Food, UnityEngine.Random.Range(1, 6));
		supplyFuel = Stats.GetResourceAmount(eResource.Fuel, UnityEngine.Random.Range(1, 6));
		supplyMedkit = Stats.GetResourceAmount(eResource.Medkit, UnityEngine.Random.Range(1, 6));
		supplyScrap = Stats.GetResourceAmount(eResource.Scrap, UnityEngine.Random.Range(1, 6));
		
		supplyMuffler = Stats.GetResourceAmount(eResource.Muffler, UnityEngine.Random.Range(0, 2));
		supplyTire = Stats.GetResourceAmount(eResource.Tire, UnityEngine.Random.Range(0, 2));
		supplyBattery = Stats.GetResourceAmount(eResource.Battery, UnityEngine.Random.Range(0, 2));
		
		// Supplies run low outside of cities
		if(GPS.Instance.IsCity() == false)
		{
			// Outside cities each basic stock loses a second roll of 1 to 8, clamped at 0 by
			// Mathf.Max; the car parts are left as rolled.
			supplyAmmo = Mathf.Max(0, supplyAmmo - Stats.GetResourceAmount(eResource.Ammo, UnityEngine.Random.Range(1, 9)));
			supplyFood = Mathf.Max(0, supplyFood - Stats.GetResourceAmount(eResource.Food, UnityEngine.Random.Range(1, 9)));
			supplyFuel = Mathf.Max(0, supplyFuel - Stats.GetResourceAmount(eResource.Fuel, UnityEngine.Random.Range(1, 9)));
			supplyMedkit = Mathf.Max(0, supplyMedkit - Stats.GetResourceAmount(eResource.Medkit, UnityEngine.Random.Range(1, 9)));
			supplyScrap = Mathf.Max(0, supplyScrap - Stats.GetResourceAmount(eResource.Scrap, UnityEngine.Random.Range(1, 9)));
		}
		
		// Semi-enforce multiple of amount
		supplyAmmo /= 20;
		supplyFood /= 10;
		
		// Integer division then multiplication rounds down to a multiple: 57 ammo becomes 2*20 =
		// 40, 57 food becomes 5*10 = 50, and anything below the bundle size becomes 0.
		supplyAmmo *= 20;
		supplyFood *= 10;
	}
	
	public static void GenerateJobs()
	{
		// Replaces any earlier list rather than adding to it.
		Jobs = new List<Job>();
		
		if(GPS.Instance.IsCity() == true)
		{
			Jobs.Add(GenerateJob());
			Jobs.Add(GenerateJob());
		}
		else
		{
			Jobs.Add(GenerateJob());
		}
	}
	
	public static Job GenerateJob()
	{
		// An empty combat string selects the random branch of the overload below, which ignores
		// the other arguments.
		return GenerateJob(string.Empty, eResource.Nothing, 0, 0);
	}
	
	/// <summary>
	/// Either rolls a new job or, when combat is given, rebuilds a saved one from its stored
	/// payment, amount and difficulty; both paths then set title, description and combat from
	/// combatIndex and difficulty.
	/// </summary>
	public static Job GenerateJob(string combat, eResource resource, int amount, int diff)
	{
				
		Job job = new Job();	
		
		int combatIndex = 0;
		if(string.IsNullOrEmpty(combat) == true)
		{		
			// Job randomness added here
			job.difficulty = UnityEngine.Random.Range(1, 4);
			
			// Pay each job
			if(UnityEngine.Random.value < 0.5f)
			{
				job.payment = eResource.Money;
			}
			else
			{
				job.payment = Stats.GetRandomResource();
			}
				
			// Job amounts are flat based on difficulty
			job.amount = Mathf.Max(1, Stats.GetResourceAmount(job.payment, UnityEngine.Random.Range(0.5f, 1.0f)) * job.difficulty);
				
			// Bandits, Recovery, Defense
			combatIndex = UnityEngine.Random.Range(0, 3);
		}
		else
		{
			job.difficulty = diff;
			
			job.payment = resource;
			
			job.amount = amount;			
			
			// Names are matched exactly; any other non-empty string leaves combatIndex at 0, so
			// the job becomes a Bandits Shootout.
			if(combat == "Shootout")
			{
				combatIndex = 0;
			}
			else if(combat == "Travel")
			{
				combatIndex = 1;
			}
			else if(combat == "Defense")
			{
				combatIndex = 2;
			}
			
		}
				
		// A difficulty outside 1 to 3 on the given path leaves description null while title and
		// combat are still set.
		switch(combatIndex)
		{
		case 0:
			job.title = "Bandits";
			if(job.difficulty == 1)
			{
				job.description = "There are a couple of troublemakers who have been stealing from us. Dispose of them.";
			}
			else if(job.difficulty == 2)
			{
				job.description = "There's a gang of bandits who have been terrorizing our little settlement. Get rid of them.";
			}
			else if(job.difficulty == 3)
			{
				job.description = "There is a group of hostile folk who have holed up in a nearby building. I think they mean to take over.";
			}
			job.combat				= "Shootout";
			break;
		case 1:
			job.title = "Recovery";
			if(job.difficulty == 1)
			{
				job.description = "I dropped something of great value to me just outside of town. If you find it, please return it.";
			}
			else if(job.difficulty == 2)
			{
				job.description = "A crate fell out the back of our car on the way to town. Can you go find it?";
			}
			else if(job.difficulty == 3)
			{
				job.description = "I was lucky to get out alive but I dropped something precious to me in that horde of zombies.";
			}
			job.combat				= "Travel";
			break;
		case 2:
			job.title = "Defense";
			if(job.difficulty == 1)
			{
				job.description = "I'm having trouble sleeping. I keep seeing movement outside. Come protect me.";
			}
			else if(job.difficulty == 2)
			{
				job.description = "There is a large number of zombies just outside my home. Please, come and eradicate them.";
			}
			else if(job.difficulty == 3)
			{
				job.description = "There is a massive herd of the undead coming toward town. Hired guns needed!!!";
			}
			job.combat				= "Defense";
			break;
		}
		
		return job;
	}
		
	public static int Value(eResource resource)
	{
		switch(resource)
		{
		// Resources with no case here, such as Money or Nothing, return 0.
		case eResource.Ammo: 		return valueAmmo; break;
		case eResource.Food: 		return valueFood; break;
		case eResource.Fuel: 		return valueFuel; break;
		case eResource.Medkit: 		return valueMedkit; break;
		case eResource.Scrap: 		return valueScrap; break;
		case eResource.Muffler: 	return valueMuffler; break;
		case eResource.Tire: 		return valueTire; break;
		case eResource.Battery: 	return valueBattery; break;
		}
		
		return 0;
	}
	
	public static int SellValue(eResource resource)
	{
		return SellValue(resource, 1);
	}
	
	public static int SellValue(eResource resource, int amount)
	{
		switch(resource)
		{
		// valueAmmo/3 is integer division, so the quotient is already whole before RoundToInt and
		// is then multiplied by amount; a fuel price of 17 sells for 5 per unit, and any price
		// below 3 sells for 0.
		case eResource.Ammo: 		return Mathf.RoundToInt(valueAmmo/3) * amount; break;
		case eResource.Food: 		return Mathf.RoundToInt(valueFood/3) * amount; break;
		case eResource.Fuel: 		return Mathf.RoundToInt(valueFuel/3) * amount; break;
		case eResource.Medkit: 		return Mathf.RoundToInt(valueMedkit/3) * amount; break;
		case eResource.Scrap: 		return Mathf.RoundToInt(valueScrap/3) * amount; break;
		case eResource.Muffler: 	return Mathf.RoundToInt(valueMuffler/3) * amount; break;
		case eResource.Tire: 		return Mathf.RoundToInt(valueTire/3) * amount; break;
		case eResource.Battery: 	return Mathf.RoundToInt(valueBattery/3) * amount; break;
		}
		
		return 0;
	}
	
	public static int Supply(eResource resource)
	{
		switch(resource)
		{
		// Returns the current stock, which RemoveSupply lowers as items are bought.
		case eResource.Ammo:		return supplyAmmo;
		case eResource.Food:		return supplyFood;
		case eResource.Fuel:		return supplyFuel;
		case eResource.Medkit:  	return supplyMedkit;
		case eResource.Scrap:   	return supplyScrap;
		case eResource.Muffler: 	return supplyMuffler;
		case eResource.Tire:    	return supplyTire;
		case eResource.Battery: 	return supplyBattery;
		}
		
		return 0;
	}
	
	public static void RemoveSupply(eResource resource, int num)
	{
		switch(resource)
		{
		// num is subtracted with no lower bound, so callers must keep it within Supply(resource).
		case eResource.Ammo:	supplyAmmo -= num;	break;
		case eResource.Food:  	supplyFood -= num; 	break;
		case eResource.Fuel:	supplyFuel -= num;	break;
		case eResource.Medkit:	supplyMedkit -= num;	break;
		case eResource.Scrap:	supplyScrap -= num;	break;
		case eResource.Muffler:	supplyMuffler -= num;	break;
		case eResource.Tire:	supplyTire -= num;	break;
		case eResource.Battery: supplyBattery -= num;	break;
		}
		
		// Saves after every change, so the stored stock follows each purchase.
		Save();
		
		// Only the five basic resources count toward the Buy_Out skull, and only when each is
		// exactly 0; car parts left in stock do not block it.
		if(supplyAmmo == 0 && supplyFood == 0 && supplyFuel == 0 && supplyMedkit == 0 && supplyScrap == 0)
		{
			SkullInfo.Instance.Increment(eSkull.Buy_Out);
		}
	}
	
	public static void Save()
	{
		// Job Info
		string combat1 = string.Empty;
		string resource1 = string.Empty;	
		int amount1 = 0;
		int difficulty1 = 0;		
		string combat2 = string.Empty;
		string resource2 = string.Empty;	
		int amount2 = 0;
		int difficulty2 = 0;			
		// Missing job slots are written as empty strings and zeros, which Load treats as no job
		// because combat is empty.
		if(Jobs.Count >= 1)
		{
			combat1 = Jobs[0].combat;
			resource1 = Stats.GetResourceString(Jobs[0].payment);
			amount1 = Jobs[0].amount;
			difficulty1 = Jobs[0].difficulty;
		}
		if(Jobs.Count >= 2)
		{
			combat2 = Jobs[1].combat;
			resource2 = Stats.GetResourceString(Jobs[1].payment);
			amount2 = Jobs[1].amount;
			difficulty2 = Jobs[1].difficulty;
		}
					
		// Upgrade Info
		string upgradeName = string.Empty;
		// With no upgrade the name field is written empty.
		if(carUpgrade != null)
		{
			upgradeName = carUpgrade.name;
		}
			
		// Resource Requests
		string request = Stats.GetResourceString(JobResource);
		
		// Serialize Supply and Purchases
		string serialize = 	combat1 + "," +  
							resource1 + "," + 
							amount1 + "," + 
							difficulty1 + "," +
							combat2 + "," +  
							resource2 + "," + 
							amount2 + "," + 
							difficulty2 + "," +
							upgradeName + "," + 
							supplyAmmo + "," +  
							supplyFood + "," +
							supplyFuel + "," +
							supplyMedkit + "," +
							supplyScrap + "," +
							supplyMuffler + "," +
							supplyTire + "," +
							supplyBattery + "," +
							valueAmmo + "," + 
							valueFood + "," +
							valueFuel + "," +
							valueMedkit + "," +
							valueScrap + "," +
							valueMuffler + "," +
							valueTire + "," +
							valueBattery + "," +
							valueRepairs + "," +
							valueUpgrade + "," +
							request + "," +
							JobAmount + "," +
							combatTech.name + ",";
		// The field order here must match the case numbers in Load, so adding or moving a field
		// needs the same change in both. Every field, including the last, is followed by a comma,
		// which lets Load's loop read all 30.
		Stats.SerializeString("MarketSupplyAndValue", ref serialize, true);
		// Flushes PreviewLabs.PlayerPrefs so the write reaches storage.
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	public static void Load()
	{
		// Jobs
		string combat1 = string.Empty;
		string resource1 = string.Empty;	
		int amount1 = 0;
		int difficulty1 = 0;		
		string combat2 = string.Empty;
		string resource2 = string.Empty;	
		int amount2 = 0;
		int difficulty2 = 0;

		// Upgrades
		string upgradeName = string.Empty;
	
		// Resource Requests
		string request = string.Empty;
		
		// Deserialize
		string serialize = string.Empty;
		// Passing false fills serialize from the stored value rather than writing it.
		Stats.SerializeString("MarketSupplyAndValue", ref serialize, false);
		int line = 0;
		// Each pass takes the text up to the next comma and assigns it by position; with nothing
		// saved the string has no comma and every field keeps its default.
		while(serialize.Contains(","))
		{
			int index = serialize.IndexOf(",");
			
			switch(line)
			{
			case 0:		combat1 = serialize.Substring(0, index);			break;
			case 1:		resource1 = serialize.Substring(0, index);			break;
			// int.Parse throws if the stored text at this position is not a number, so a string
			// saved in a different layout fails here.
			case 2:		amount1 = int.Parse(serialize.Substring(0, index));	break;
			case 3:		difficulty1 = int.Parse(serialize.Substring(0, index));	break;
			case 4:		combat2 = serialize.Substring(0, index);			break;
			case 5:		resource2 = serialize.Substring(0, index);			break;
			case 6:		amount2 = int.Parse(serialize.Substring(0, index));	break;
			case 7:		difficulty2 = int.Parse(serialize.Substring(0, index));	break;
			case 8:		upgradeName = serialize.Substring(0, index);		break;
			case 9:		supplyAmmo = int.Parse(serialize.Substring(0, index));		break;
			case 10:	supplyFood = int.Parse(serialize.Substring(0, index));		break;
			case 11:	supplyFuel = int.Parse(serialize.Substring(0, index));		break;
			case 12:	supplyMedkit = int.Parse(serialize.Substring(0, index));		break;
			case 13:	supplyScrap = int.Parse(serialize.Substring(0, index));		break;
			case 14:	supplyMuffler = int.Parse(serialize.Substring(0, index));		break;
			case 15:	supplyTire = int.Parse(serialize.Substring(0, index));		break;
			case 16:	supplyBattery = int.Parse(serialize.Substring(0, index));		break;
			case 17:	valueAmmo = int.Parse(serialize.Substring(0, index));		break;
			case 18:	valueFood = int.Parse(serialize.Substring(0, index));		break;
			case 19:	valueFuel = int.Parse(serialize.Substring(0, index));		break;
			case 20:	valueMedkit = int.Parse(serialize.Substring(0, index));		break;
			case 21:	valueScrap = int.Parse(serialize.Substring(0, index));			break;
			case 22:	valueMuffler = int.Parse(serialize.Substring(0, index));			break;
			case 23:	valueTire = int.Parse(serialize.Substring(0, index));					break;
			case 24:	valueBattery = int.Parse(serialize.Substring(0, index));			break;
			case 25:	valueRepairs = int.Parse(serialize.Substring(0, index));		break;
			case 26:	valueUpgrade = int.Parse(serialize.Substring(0, index));		break;
			case 27:	request = serialize.Substring(0, index);		break;
			case 28:	JobAmount = int.Parse(serialize.Substring(0, index));		break;
			// Looks up the tech by its saved name rather than rolling a new one.
			case 29:	combatTech = CombatTraining.Instance.FindCombatTech(serialize.Substring(0, index));		break;
			}
						
			serialize = serialize.Substring(index + 1, serialize.Length - (index + 1));
			line++;
		}
		
		// Jobs
		Jobs = new List<Job>();
		// Jobs are rebuilt through GenerateJob's given path, which regenerates title and
		// description from the saved combat and difficulty instead of storing the text.
		if(string.IsNullOrEmpty(combat1) == false)
		{
			// This overload of GetResourceString maps the saved name back to an eResource.
			Jobs.Add(GenerateJob(combat1, Stats.GetResourceString(resource1), amount1, difficulty1));
		}
		if(string.IsNullOrEmpty(combat2) == false)
		{
			Jobs.Add(GenerateJob(combat2, Stats.GetResourceString(resource2), amount2, difficulty2));		
		}
		
		// Upgrade
		carUpgrade = Stats.GetCarUpgrade(upgradeName);
		
		// Request
		if(string.IsNullOrEmpty(request) == false)
		{
			// JobResource keeps its previous value when no request was saved.
			JobResource = Stats.GetResourceString(request);
		}
		
		PreviewLabs.PlayerPrefs.Flush();
	}	
}
