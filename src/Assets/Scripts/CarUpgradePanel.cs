using UnityEngine;

public class CarUpgradePanel : MonoBehaviour
{
	public GameObject	carUpSpriteSheet;

	public UIButton 	buyButton;
	
	public BetterPanelManager panelManager;
	public GameObject		autoShopPanel;
	
	public SpriteText	 	yourMoney;
	
	public GameObject		newPart;
	public SpriteText		name;
	public SpriteText		desc;
	PackedSprite			icon;
	public GameObject		iconPos;
	public SpriteText		newText;
	
	
	public GameObject		replacePart;
	public SpriteText		newName;
	public SpriteText 		newDesc;
	PackedSprite			newIcon;
	public GameObject		newIconPos;
	public SpriteText		oldName;
	public SpriteText		oldDesc;
	PackedSprite			oldIcon;
	public GameObject		oldIconPos;
	public SpriteText		replaceText;

    void OnDestroy()
    {
		carUpSpriteSheet = null;

		buyButton = null;
		
		panelManager = null;
		autoShopPanel = null;
		
		yourMoney = null;	
		
		newPart = null;
		name = null;
		desc = null;
		icon = null;
		iconPos = null;
		newText = null;
		
		
		replacePart = null;
		newName = null;
		newDesc = null;
		newIcon = null;
		newIconPos = null;
		oldName = null;
		oldDesc = null;
		oldIcon = null;
		oldIconPos = null;
		
		replaceText = null;
    }
    
    public void OnEnable() 
	{
		//Setting the label to your money
		yourMoney.Text = "Your Money: $" + Stats.Money;
		
		//Checking that we have a upgrade to be clicked on
		if(Market.carUpgrade != null)
		{
			//Temp variable for convience
			CarUp tempCarPart = Market.carUpgrade;
			
			//Determining if we have enough money to buy the item in the current market
			//If we don't disable the buy button so the player knows that.
			if(Market.valueUpgrade > Stats.Money)
			{
				buyButton.controlIsEnabled = false;
				//Setting text to dark color to show that
				buyButton.GetComponentInChildren<SpriteText>().Color = new Color(145.0f/255, 145.0f/255, 145.0f/255);
			}
			else
			{
				buyButton.controlIsEnabled = true;
				//Making sure its white
				buyButton.GetComponentInChildren<SpriteText>().Color = Color.white;
			}
			
			//Setting UI according to if the player is replacing a part or adding a new part
			if(Stats.GetEquippedCarUpgrade(tempCarPart.slot) == null)
			{
				//Setting the "Do you want to replace your current... to make room" text on/off
				replacePart.SetActiveRecursively(false);
				newText.Text 	= "Pay $" + Market.valueUpgrade + " for";
				
				//Setting the name, desc, icon
				name.Text 		= tempCarPart.name;
				desc.Text		= tempCarPart.description;
				
				//Instantiate if the sprite doesn't already exist
				//Here because iconPos will be at different place depending on if replacing or adding
				if(icon == null)
				{
					GameObject go = (GameObject)Instantiate(carUpSpriteSheet, iconPos.transform.position, Quaternion.identity);
					go.transform.parent = newPart.transform;
					icon = go.GetComponent<PackedSprite>();
				}
				
				//Play its animation and set the sprite to the part' sprite
				icon.PlayAnim(0);
				icon.SetCurFrame(tempCarPart.frame);
			}
			else
			{
				//Setting the "This item is for sale for..." text on/off
				newPart.SetActiveRecursively(false);
				replaceText.Text = "Pay $" + Market.valueUpgrade + " to replace";

				//Setting the name, desc, icon of new car part
				newName.Text 		= tempCarPart.name;
				newDesc.Text		= tempCarPart.description;
				
				//Instantiate if the sprite doesn't already exist
				//Here because iconPos will be at different place depending on if replacing or adding
				GameObject go;
				if(newIcon == null)
				{
					go = (GameObject)Instantiate(carUpSpriteSheet, newIconPos.transform.position, Quaternion.identity);
					go.transform.parent = replacePart.transform;
					newIcon = go.GetComponent<PackedSprite>();
				}
				
				//Play its animation and set the sprite to the part' sprite
				newIcon.PlayAnim(0);
				newIcon.SetCurFrame(tempCarPart.frame);
				
				//Same thing but for the current car part in the slot the new part goes into
				tempCarPart = Stats.GetEquippedCarUpgrade(tempCarPart.slot);
				
				oldName.Text 		= tempCarPart.name;
				oldDesc.Text		= tempCarPart.description;
				
				if(oldIcon == null)
				{
					go = (GameObject)Instantiate(carUpSpriteSheet, oldIconPos.transform.position, Quaternion.identity);
					go.transform.parent = replacePart.transform;
					oldIcon = go.GetComponent<PackedSprite>();
				}
				
				oldIcon.PlayAnim(0);
				oldIcon.SetCurFrame(tempCarPart.frame);
			}
		}
    }
	
	public void Buy()
	{
		//Finally buying the upgrade
		Stats.GiveCarUpgrade(Market.carUpgrade);
		
		//speding the moneys they earned
		Stats.GiveResource(eResource.Money, -Market.valueUpgrade);
		
		//null the upgrade so we dont have multiple copies floating around
		Market.carUpgrade = null;
		
		//save your inventory status 
		Market.Save();

		panelManager.BringIn(autoShopPanel);
		
		SkullInfo.Instance.Increment(eSkull.Buy_Upgrades);
	}
	
	public void Cancel()
	{
		panelManager.BringIn(autoShopPanel);
	}

}
