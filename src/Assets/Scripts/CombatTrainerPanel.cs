using UnityEngine;

public class CombatTrainerPanel : MonoBehaviour
{
	public SpriteText offerText;
	
	public SpriteText yourMoney;
	
	public SpriteText newName;
	public SpriteText newDesc;
	
	public GameObject buyStuff;
	public BTButton tech1Button;
	public BTButton tech2Button;
	public BTButton tech3Button;
	
	private CombatTraining combatTrainingInfo;
	
    void OnDestroy()
    {
		yourMoney = null;
		
		newName = null;
		newDesc = null;
		
		tech1Button = null;
		tech2Button = null;
		tech3Button = null;
		
		combatTrainingInfo = null;
    }
	
    void OnEnable() 
	{
		//Setting the label to your money
		yourMoney.Text = "Your Money: $" + Stats.Money;
		
		//Checking that we have a upgrade to be clicked on
		if(Market.combatTech != null)
		{
			if(Market.combatTech.bOn == true)
			{
				//Disable the menuthing so it to show that
				buyStuff.SetActiveRecursively(false);
				offerText.Text = "\"There is nothing new I can teach you.\"";
			}
			else
			{
				//Enable the menuthing so it to show that
				buyStuff.SetActiveRecursively(true);
				
				offerText.Text = "A grizzled stranger bekons you to a dark corner and offers to teach you some useful techniques for $80.";
				//Setting the name, desc, icon
				newName.Text 		= Market.combatTech.name;
				newDesc.Text		= Market.combatTech.description;
			}
			
			// Kept inside the null check because UpdateTechSlots reads Market.combatTech.bOn.
			UpdateTechSlots();
		}
	}
	
	void Awake()
	{
		// Awake runs before OnEnable, so the cached instance is ready for the first
		// UpdateTechSlots.
		combatTrainingInfo = CombatTraining.Instance;
	}
	
	public void UpdateTechSlots()
	{
		//The default for the slots
		tech1Button.Text = "None";
		tech2Button.Text = "None";
		tech3Button.Text = "None";
		
		//Check that we can buy this new tech and its not already on
		bool canBuy = (Stats.Money >= 80 && !Market.combatTech.bOn);
		tech1Button.controlIsEnabled = canBuy;
		tech2Button.controlIsEnabled = canBuy;
		tech3Button.controlIsEnabled = canBuy;
		
		//Slots number so we can do messages in debug
		int debugNum = 0;
		foreach (CombatTech it in combatTrainingInfo.List)
		{
			if(it.bOn)
			{
				// Equipped techs fill slots in list order; a fourth only logs an error, and any
				// later ones are ignored.
				switch(debugNum)
				{
				case 0:
					tech1Button.Text = it.name;
					break;
				case 1:
					tech2Button.Text = it.name;
					break;
				case 2:
					tech3Button.Text = it.name;
					break;
				case 3:
					Debug.LogError ("More than 3 Combat Techs are equipped!!!");
					break;
				}
				debugNum++;
			}
		}
	}
	
	public void ReplaceTech1()
	{
		//Hooking up the buttons then sending them off to replacetech
		ReplaceTech(tech1Button.Text);
	}
	
	public void ReplaceTech2()
	{
		//Hooking up the buttons then sending them off to replacetech
		ReplaceTech(tech2Button.Text);
	}
	
	public void ReplaceTech3()
	{
		//Hooking up the buttons then sending them off to replacetech
		ReplaceTech(tech3Button.Text);
	}
	
	public void ReplaceTech(string name)
	{
		//Speding the moneys they earned
		Stats.GiveResource(eResource.Money, -80);
		
		//Finally buying the new tech
		CombatTech temp = combatTrainingInfo.FindCombatTech(name);
		// When the slot name finds no tech, nothing is unequipped and only the purchase is
		// counted.
		if(temp != null)
		{
			temp.bOn = false;
			SkullInfo.Instance.Increment(eSkull.Replace_CombatTech);
		}
		
		SkullInfo.Instance.Increment(eSkull.Buy_CombatTraining);
		Market.combatTech.bOn = true;
		
		//save your inventory status 
		combatTrainingInfo.Save();
		
		// Reruns the enable logic to refresh the money label, the offer and the slots; with bOn
		// now set, the buy panel hides.
		OnEnable();
	}
}
