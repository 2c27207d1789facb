/*
 * Builds one random trade offer when constructed. The stranger's resource favors supplies the
 * player has none of, the player's side is any other random resource, both amounts come from
 * Stats, and the offer text uses one of four phrasings.
 */
using UnityEngine;

[System.Serializable]
public class Trade{

	public string text;
	public eResource theirResource;
	public int theirAmount;
	public eResource yourResource;
	public int yourAmount;
	
	public Trade () {
		theirResource = GetTheirResource();
		theirAmount = Stats.GetResourceAmount(theirResource, 1f);
		
		yourResource = Stats.GetRandomResource();
		// Draws again until the two differ, so a trade never swaps a resource for itself.
		while(yourResource == theirResource)
			yourResource = Stats.GetRandomResource();
		yourAmount = Stats.GetResourceAmount(yourResource, 1f);
		
		// Gives 0–3, one value per case below, so text is always set.
		int rand = Random.Range(0,4);
		
		switch(rand)
		{
		case 0:
			text = "A stranger is willing to trade " + theirAmount + " of their " + Stats.GetResourceString(theirResource, theirAmount) + 
				" for " + yourAmount + " of your " + Stats.GetResourceString(yourResource, yourAmount) + ". Will you trade?";
			break;
		case 1:
			text = "A passerby wants " + yourAmount + " of your " + Stats.GetResourceString(yourResource, yourAmount) + 
				" for " + theirAmount + " of their " + Stats.GetResourceString(theirResource, theirAmount) + ". Will you trade?";
			break;
		case 2:
			text = "A survivor has " + theirAmount + " of their " + Stats.GetResourceString(theirResource, theirAmount) + " to offer for "
				+ yourAmount + " of your " + Stats.GetResourceString(yourResource, yourAmount) + ". Will you trade?";
			break;
		case 3:
			text = "You meet someone who will spare " + theirAmount + " of their " + Stats.GetResourceString(theirResource, theirAmount) + 
				" for " + yourAmount + " of your " + Stats.GetResourceString(yourResource, yourAmount) + ". Will you trade?";
			break;
		}
		

	}
	
	public eResource GetTheirResource()
	{
		// Each empty resource gets a 50% coin flip, checked in this order. With food and fuel both
		// at zero: food 50%, fuel 25%, otherwise a random pick. Scrap also needs car health at
		// zero.
		if(Stats.Food == 0 && Random.Range(0,2) == 0)
			return eResource.Food;
		if(Stats.Fuel == 0 && Random.Range(0,2) == 0)
			return eResource.Fuel;
		if(Stats.Tire == 0 && Random.Range(0,2) == 0)
			return eResource.Tire;
		if(Stats.Battery == 0 && Random.Range(0,2) == 0)
			return eResource.Battery;
		if(Stats.Muffler == 0 && Random.Range(0,2) == 0)
			return eResource.Muffler;
		if(Stats.Scrap == 0 && Stats.CarHealth == 0 && Random.Range(0,2) == 0)
			return eResource.Scrap;
		if(Stats.Ammo == 0 && Random.Range(0,2) == 0)
			return eResource.Ammo;
		return Stats.GetRandomResource();
			
	}
}
