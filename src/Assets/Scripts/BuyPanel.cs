/*
 * A shop screen for five resources. UpdateDisplay shows the player's money and, for each resource,
 * either hides its price row and greys out its button when Market reports zero supply, or shows
 * the row with the current price. Choosing a type opens the buy box, locks the type buttons, sets
 * the step size and starting quantity, and calls UpdateBuy to fill in stock, cost and the plus,
 * minus and buy buttons. Plus and Minus change the quantity by one step and refresh it; Buy or
 * Cancel closes the box and restores the type buttons.
 */
using UnityEngine;

public class BuyPanel : MonoBehaviour
{
	
	public SpriteText		yourMoney;
	
	public UIButton		btnAmmo;
	public UIButton		btnFood;
	public UIButton		btnFuel;
	public UIButton		btnMedkit;
	public UIButton		btnScrap;
	
	public GameObject	objAmmo;
	public GameObject	objFood;
	public GameObject	objFuel;
	public GameObject	objMedkit;
	public GameObject	objScrap;

	public SpriteText	txtAmmo;
	public SpriteText	txtFood;
	public SpriteText	txtFuel;
	public SpriteText	txtMedkit;
	public SpriteText	txtScrap;


	// Buy Box
	public GameObject		BuyBox;
	public PackedSprite		sprItem;
	public SpriteText		txtItem;
	public SpriteText		txtStock;
	public SpriteText		txtNum;
	public SpriteText		txtCost;
	
	/// <summary>
	/// Number of units the market price is quoted for, and also the step that Plus and Minus add or
	/// remove.
	/// </summary>
	private int		scale;
	private eResource	resource;
	/// <summary>
	/// Quantity chosen in the buy box. It starts equal to scale and only moves by scale, so it
	/// stays a multiple of it.
	/// </summary>
	private int		amount;
	
	public UIButton		btnPlus;
	public UIButton		btnMinus;
	public UIButton		buyBtn;
	public BetterPanelManager panelManager;
	public GameObject sellPanel;
	
	void OnDestroy()
	{
		yourMoney = null;
		btnAmmo = null;
		btnFood = null;
		btnFuel = null;
		btnMedkit = null;
		btnScrap = null;
		objAmmo = null;
		objFood = null;
		objFuel = null;
		objMedkit = null;
		objScrap = null;
		txtAmmo = null;
		txtFood = null;
		txtFuel = null;
		txtMedkit = null;
		txtScrap = null;
		BuyBox = null;
		sprItem = null;
		txtItem = null;
		txtStock = null;
		txtNum = null;
		txtCost = null;
		
		btnPlus = null;
		btnMinus = null;
		buyBtn = null;
		panelManager = null;
		sellPanel = null;
	}
	
	void OnEnable ()
	{
		UpdateDisplay();
		// Each time the panel is shown, the buy box starts hidden. It opens only through one of
		// the Buy*Display methods.
		BuyBox.SetActiveRecursively(false);
	}
	
	public void UpdateDisplay ()
	{
		yourMoney.Text = "Your Money: $" + Stats.Money;
		
		//  Ammo
		if (Market.supplyAmmo == 0)
		{
			objAmmo.SetActiveRecursively(false);
			btnAmmo.controlIsEnabled = false;
			btnAmmo.GetComponentInChildren<SpriteText>().Color = DISABLED;
		}
		else
		{
			objAmmo.SetActiveRecursively(true);
			btnAmmo.controlIsEnabled = true;
			btnAmmo.GetComponentInChildren<SpriteText>().Color = Color.white;
			txtAmmo.Text = "$" + Market.valueAmmo;
		}
		
		//  Food
		if (Market.supplyFood == 0)
		{
			objFood.SetActiveRecursively(false);
			btnFood.controlIsEnabled = false;			
			btnFood.GetComponentInChildren<SpriteText>().Color = DISABLED;
		}
		else
		{
			objFood.SetActiveRecursively(true);
			btnFood.controlIsEnabled = true;
			btnFood.GetComponentInChildren<SpriteText>().Color = Color.white;
			txtFood.Text = "$" + Market.valueFood;
		}

		// Fuel	
		if (Market.supplyFuel == 0)
		{
			objFuel.SetActiveRecursively(false);
			btnFuel.controlIsEnabled = false;
			btnFuel.GetComponentInChildren<SpriteText>().Color = DISABLED;
		}
		else
		{
			objFuel.SetActiveRecursively(true);
			btnFuel.controlIsEnabled = true;
			btnFuel.GetComponentInChildren<SpriteText>().Color = Color.white;
			txtFuel.Text = "$" + Market.valueFuel;
		}
		
		// Medkit
		if (Market.supplyMedkit == 0)
		{
			objMedkit.SetActiveRecursively(false);
			btnMedkit.controlIsEnabled = false;
			btnMedkit.GetComponentInChildren<SpriteText>().Color = DISABLED;
		}
		else
		{
			objMedkit.SetActiveRecursively(true);
			btnMedkit.controlIsEnabled = true;
			btnMedkit.GetComponentInChildren<SpriteText>().Color = Color.white;
			txtMedkit.Text = "$" + Market.valueMedkit;
		}
		
		
		// Scrap
		if (Market.supplyScrap == 0)
		{
			objScrap.SetActiveRecursively(false);
			btnScrap.controlIsEnabled = false;
			btnScrap.GetComponentInChildren<SpriteText>().Color = DISABLED;
		}
		else
		{
			objScrap.SetActiveRecursively(true);
			btnScrap.controlIsEnabled = true;
			btnScrap.GetComponentInChildren<SpriteText>().Color = Color.white;
			txtScrap.Text = "$" + Market.valueScrap;
		}
		
	}
	
	/// <summary>
	/// Locks the type buttons while the buy box is open, so the chosen resource and step cannot
	/// change mid-purchase.
	/// </summary>
	public void DisableTypeButtons ()
	{
		btnAmmo.controlIsEnabled = false;
		btnFood.controlIsEnabled = false;
		btnFuel.controlIsEnabled = false;
		btnMedkit.controlIsEnabled = false;
		btnScrap.controlIsEnabled = false;
	}

	/// <summary>
	/// Enables all five buttons, including out-of-stock ones. Callers follow this with
	/// UpdateDisplay, which disables those again.
	/// </summary>
	public void EnableTypeButtons ()
	{
		btnAmmo.controlIsEnabled = true;
		btnFood.controlIsEnabled = true;
		btnFuel.controlIsEnabled = true;
		btnMedkit.controlIsEnabled = true;
		btnScrap.controlIsEnabled = true;
	}

	
	public void BuyAmmoDisplay ()
	{
		BuyBox.SetActiveRecursively(true);
		DisableTypeButtons();
		
		sprItem.PlayAnim("Ammo");

		// Ammo is priced and stepped in lots of 20, so the box opens at 20 bullets.
		scale = amount = 20;
		resource = eResource.Ammo;
		
		txtItem.Text = "Buy how many\nbullets?";
		
		UpdateBuy();
	}
	
	public void BuyFoodDisplay ()
	{
		BuyBox.SetActiveRecursively(true);
		DisableTypeButtons();

		// Stats.Halloween switches the food picture to a different animation. Price and step stay
		// the same.
		if (Stats.Halloween)
		{
			sprItem.PlayAnim("Halloween");
		}
		else
		{
			sprItem.PlayAnim("Food");
		}

		scale = amount = 10;
		resource = eResource.Food;
		
		txtItem.Text = "Buy how many\noz. of food?";
		
		UpdateBuy();
	}
	
	public void BuyFuelDisplay ()
	{
		BuyBox.SetActiveRecursively(true);
		DisableTypeButtons();
		
		sprItem.PlayAnim("Fuel");

		scale = amount = 1;
		resource = eResource.Fuel;
		
		txtItem.Text = "Buy how many\ntanks of gas?";
		
		UpdateBuy();
	}
	
	public void BuyMedkitDisplay ()
	{
		BuyBox.SetActiveRecursively(true);
		DisableTypeButtons();
		
		sprItem.PlayAnim("Medkit");

		scale = amount = 1;
		resource = eResource.Medkit;
		
		txtItem.Text = "Buy how many\nmedkits?";
		
		UpdateBuy();
	}
	
	public void BuyScrapDisplay ()
	{
		BuyBox.SetActiveRecursively(true);
		DisableTypeButtons();
		
		sprItem.PlayAnim("Scrap");

		scale = amount = 1;
		resource = eResource.Scrap;
		
		txtItem.Text = "Buy how many\npiles of scrap?";
		
		UpdateBuy();
	}
	
	public void UpdateBuy ()
	{
		txtStock.Text = Market.Supply(resource) + " in stock\n$" + Market.Value(resource) + " for " + scale;
		// The price is for scale units, so cost is value times amount divided by scale. For
		// example, value 5, scale 20 and amount 40 give 5*40/20 = 10. The multiplication is done
		// first.
		txtCost.Text = "Cost: $" + Market.Value(resource) * amount/scale;
		txtNum.Text = amount + "";
		
		// Minus is off at the first step, so amount cannot drop to zero or below.
		if (amount == scale)
		{
			btnMinus.controlIsEnabled = false;
		}
		else
		{
			btnMinus.controlIsEnabled = true;
		}
		
		// Plus is off when one more step would exceed the stock or cost more than the player has.
		// For example, with stock 50 and scale 20, amount 40 would become 60, so Plus is disabled.
		if (amount + scale > Market.Supply(resource) || Market.Value(resource) * (amount + scale)/scale > Stats.Money)
		{
			btnPlus.controlIsEnabled = false;
		}
		else
		{
			btnPlus.controlIsEnabled = true;
		}
		
		if (Market.Value(resource) * scale/amount > Stats.Money)
		{
			buyBtn.controlIsEnabled = false;
			buyBtn.GetComponentInChildren<SpriteText>().Color = DISABLED;
		}
		else
		{
			buyBtn.controlIsEnabled = true;
			buyBtn.GetComponentInChildren<SpriteText>().Color = Color.white;
		}
	}
	
	public void Plus ()
	{
		amount += scale;
		
		UpdateBuy();
	}
	
	public void Minus ()
	{
		amount -= scale;
		
		UpdateBuy();
	}
	
	public void Buy ()
	{
		// Charges money with the same formula as the cost shown, then adds the goods and takes the
		// same amount out of the market's stock.
		Stats.GiveResource(eResource.Money, -Market.Value(resource) * amount/scale);
		Stats.GiveResource(resource, amount);
		
		Market.RemoveSupply(resource, amount);
		
		BuyBox.SetActiveRecursively(false);

		EnableTypeButtons();
		
		// Refreshes money and stock, and disables any type that this purchase has sold out.
		UpdateDisplay();
	}
	
	public void Cancel ()
	{
		BuyBox.SetActiveRecursively(false);

		EnableTypeButtons();
		// Must run after EnableTypeButtons so out-of-stock types are disabled again.
		UpdateDisplay();
	}
	
	public void SellPanel ()
	{
		panelManager.BringIn(sellPanel);
	}
	
	#region Color Consts
	/// <summary>
	/// Grey used for the label text of disabled buttons. A new Color is built on each read.
	/// </summary>
	private Color DISABLED
	{
		get { return new Color(.5686275f, .5686275f, .5686275f); }
	}
	#endregion
}
