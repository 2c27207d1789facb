using UnityEngine;

public class CityPanel : MonoBehaviour
{
	public PackedSprite 		image1;
	public PackedSprite 		image2;
	public SpriteText 			locationText;
	public BetterPanelManager 	PanelManager;
	public GameObject			menuPanel;

    void OnDestroy()
    {
		image1 = null;
		image2 = null;
		locationText = null;
		
		PanelManager = null;
		menuPanel = null;
    }
	
	public void VisitCity( string text, int spriteIndex )
	{
		locationText.Text							= text;
		PanelManager.BringIn( this.gameObject );
		
		if(spriteIndex < 11)
		{
			image1.PlayAnim(spriteIndex);
			image2.gameObject.active					= false;
		}
		else
		{
			image2.PlayAnim(spriteIndex - 11);
			image1.gameObject.active					= false;
		}
		
		//If player is traveling to the town by vehicle, generate the initial markets and jobs
		if(Stats.LocationState == (int)Stats.eMapLocation.LocationState_Traveling)
		{
			Market.GenerateMarket();
			Market.GenerateJobs();
			Market.Save();
			Stats.LocationState = (int)Stats.eMapLocation.LocationState_City;
			if(Stats.Distance != 0)
				SkullInfo.Instance.Increment(eSkull.Visit_Towns);
		}
		else
		{
			//Otherwise the player is heading into town by foot, keep the current markets and jobs
			Market.Load();
		}
	}
	
	public void VisitCity()
	{
		//If player is traveling to the town by vehicle, generate the initial markets and jobs
		if(Stats.LocationState == (int)Stats.eMapLocation.LocationState_Traveling)
		{
			//Generating the towns' markets and jobs
			Market.GenerateMarket();
			Market.GenerateJobs();
			Market.Save();
			
			//Setting their location to in town
			Stats.LocationState = (int)Stats.eMapLocation.LocationState_City;
			if(Stats.Distance != 0) 
				SkullInfo.Instance.Increment(eSkull.Visit_Towns);
		}
		else
		{
			//Otherwise the player is heading into town by foot, keep the current markets and jobs
			Market.Load();
		}
			
		//Transitioning to the town's menu
		PanelManager.BringIn(menuPanel);
		GameManager.SetTown = true;
	}
	
	public void Close()
	{
		if(locationText.Text == "Safe Haven")
			Stats.LaunchCombat(Stats.CombatTemplate.CollectTemplate(0, 10, 20, 900, .1f, .1f, 0,0,0,0,0,0, 
					3f, Stats.LocationType.LOC_City, "CollectTemplate"));
		else
		{
			GameManager.Transition(PanelManager, menuPanel);
			GameManager.SetTown = true;
		}
	}
	
}
