/*
 * The market sell screen. UpdateDisplay shows money, stock and per-unit values, and enables a type
 * button only when there is stock and the market pays for it. Choosing a type opens SellBox, locks
 * the type buttons, and sets the resource and a lot size (scale): 20 for ammo, 10 for food and 1
 * for the rest, with the amount starting at one lot. Plus and Minus change the amount one lot at a
 * time, and UpdateSell refreshes the texts and button limits. Sell pays money and removes stock;
 * Sell and Cancel both close the box and refresh.
 */
using UnityEngine;

public class SellPanel : MonoBehaviour
{
	public SpriteText yourMoney;
	public UIButton btnAmmo;
	public UIButton btnFood;
	public UIButton btnFuel;
	public UIButton btnMedkit;
	public UIButton btnScrap;
	public SpriteText txtAmount;
	public SpriteText txtValue;
	
	public GameObject SellBox;
	public PackedSprite sprItem;
	public SpriteText txtItem;
	public SpriteText txtStock;
	public SpriteText txtNum;
	public SpriteText txtCost;
	
	/// <summary>
	/// Units per lot. The amount starts at scale and changes only by scale, so it always stays a
	/// whole number of lots.
	/// </summary>
	private int scale;
	private eResource resource;
	/// <summary>
	/// Units chosen to sell; Market.SellValue receives amount / scale, the number of lots.
	/// </summary>
	private int amount;
	
	public UIButton btnPlus;
	public UIButton btnMinus;
	
	public UIButton sellBtn;
	
	public BetterPanelManager panelManager;
	public GameObject buyPanel;
	
	#region DELETE
	private void OnDestroy()
	{
		yourMoney = null;
		btnAmmo = null;
		btnFood = null;
		btnFuel = null;
		btnMedkit = null;
		btnScrap = null;
		txtAmount = null;
		txtValue = null;
		SellBox = null;
		sprItem = null;
		txtItem = null;
		txtStock = null;
		txtNum = null;
		txtCost = null;
		btnPlus = null;
		btnMinus = null;
		sellBtn = null;
		
		panelManager = null;
		buyPanel = null;
	}
	#endregion
	
	private void OnEnable()
	{
		SellBox.SetActiveRecursively(false);
		UpdateDisplay();
	}
	
	public void UpdateDisplay()
	{
		yourMoney.Text = "Your Money: $" + Stats.Money;
		
		txtAmount.gameObject.active = true;
		txtValue.gameObject.active = true;
		
		// Rows run fuel, scrap, food, medkit, ammo. Each number is preceded by a Color value,
		// which differs when the stock is zero.
		txtAmount.Text = (Stats.Fuel == 0 ? (new Color(0.49411765f, 0.22352941f, 0.32156864f)) : Color.white) + Stats.Fuel.ToString() + "\n" +
				 	     (Stats.Scrap == 0 ? (new Color(0.49411765f, 0.22352941f, 0.32156864f)) : Color.white) + Stats.Scrap.ToString() + "\n" +
				 	     (Stats.Food == 0 ? (new Color(0.49411765f, 0.22352941f, 0.32156864f)) : Color.white) + Stats.Food.ToString() + "\n" +
				 	     (Stats.Medkit == 0 ? (new Color(0.49411765f, 0.22352941f, 0.32156864f)) : Color.white) + Stats.Medkit.ToString() + "\n" +
				 	     (Stats.Ammo == 0 ? (new Color(0.49411765f, 0.22352941f, 0.32156864f)) : Color.white) + Stats.Ammo.ToString();
		
		// Shows each Market value divided by 3, in the same row order as the amounts.
		txtValue.Text = "$" + Market.valueFuel/3 + "\n$" +
				 	    Market.valueScrap/3 + "\n$" +
				 	    Market.valueFood/3 + "\n$" +
				 	    Market.valueMedkit/3 + "\n$" +
				 	    Market.valueAmmo/3;
				 
		// A type button is disabled and greyed when there is nothing to sell or the market pays
		// zero; each of the five resources follows the same rule.
		if (Stats.Ammo == 0 || Market.SellValue(eResource.Ammo) == 0)
		{
			btnAmmo.controlIsEnabled = false;
			btnAmmo.GetComponentInChildren<SpriteText>().Color = new Color(0.5686275f, 0.5686275f, 0.5686275f);
		}
		else
		{
			btnAmmo.controlIsEnabled = true;
			btnAmmo.GetComponentInChildren<SpriteText>().Color = Color.white;
		}
		
		if (Stats.Food == 0 || Market.SellValue(eResource.Food) == 0)
		{
			btnFood.controlIsEnabled = false;
			btnFood.GetComponentInChildren<SpriteText>().Color = new Color(0.5686275f, 0.5686275f, 0.5686275f);
		}
		else
		{
			btnFood.controlIsEnabled = true;
			btnFood.GetComponentInChildren<SpriteText>().Color = Color.white;
		}
		
		if (Stats.Fuel == 0 || Market.SellValue(eResource.Fuel) == 0)
		{
			btnFuel.controlIsEnabled = false;
			btnFuel.GetComponentInChildren<SpriteText>().Color = new Color(0.5686275f, 0.5686275f, 0.5686275f);
		}
		else
		{
			btnFuel.controlIsEnabled = true;
			btnFuel.GetComponentInChildren<SpriteText>().Color = Color.white;
		}
		
		if (Stats.Medkit == 0 || Market.SellValue(eResource.Medkit) == 0)
		{
			btnMedkit.controlIsEnabled = false;
			btnMedkit.GetComponentInChildren<SpriteText>().Color = new Color(0.5686275f, 0.5686275f, 0.5686275f);
		}
		else
		{
			btnMedkit.controlIsEnabled = true;
			btnMedkit.GetComponentInChildren<SpriteText>().Color = Color.white;
		}
		
		if (Stats.Scrap == 0 || Market.SellValue(eResource.Scrap) == 0)
		{
			btnScrap.controlIsEnabled = false;
			btnScrap.GetComponentInChildren<SpriteText>().Color = new Color(0.5686275f, 0.5686275f, 0.5686275f);
		}
		else
		{
			btnScrap.controlIsEnabled = true;
			btnScrap.GetComponentInChildren<SpriteText>().Color = Color.white;
		}
	}
	
	public void DisableTypeButtons()
	{
		btnAmmo.controlIsEnabled = false;
		btnFood.controlIsEnabled = false;
		btnFuel.controlIsEnabled = false;
		btnMedkit.controlIsEnabled = false;
		btnScrap.controlIsEnabled = false;
	}
	
	public void EnableTypeButtons()
	{
		btnAmmo.controlIsEnabled = true;
		btnFood.controlIsEnabled = true;
		btnFuel.controlIsEnabled = true;
		btnMedkit.controlIsEnabled = true;
		btnScrap.controlIsEnabled = true;
	}
	
	public void SellAmmoDisplay()
	{
		SellBox.SetActiveRecursively(true);
		DisableTypeButtons();
		
		sprItem.PlayAnim("Ammo");
		
		// Ammo sells in lots of 20 bullets, and the smallest sale is one lot.
		scale = amount = 20;
		resource = eResource.Ammo;
		txtItem.Text = "Sell how many\nbullets?";
		
		UpdateSell();
	}
	
	public void SellFoodDisplay()
	{
		SellBox.SetActiveRecursively(true);
		DisableTypeButtons();
		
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
		txtItem.Text = "Sell how many\noz. of food?";
		
		UpdateSell();
	}
	
	public void SellFuelDisplay()
	{
		SellBox.SetActiveRecursively(true);
		DisableTypeButtons();
		
		sprItem.PlayAnim("Fuel");
		
		scale = amount = 1;
		resource = eResource.Fuel;
		txtItem.Text = "Sell how many\ntanks of gas?";
		
		UpdateSell();
	}
	
	public void SellMedkitDisplay()
	{
		SellBox.SetActiveRecursively(true);
		DisableTypeButtons();
		
		sprItem.PlayAnim("Medkit");
		
		scale = amount = 1;
		resource = eResource.Medkit;
		txtItem.Text = "Sell how many\nmedkits?";
		
		UpdateSell();
	}
	
	public void SellScrapDisplay()
	{
		SellBox.SetActiveRecursively(true);
		DisableTypeButtons();
		
		sprItem.PlayAnim("Scrap");
		
		scale = amount = 1;
		resource = eResource.Scrap;
		txtItem.Text = "Sell how many\npiles of scrap?"; 

		UpdateSell();
	}
	
	public void UpdateSell()
	{
		// E.g. for ammo: "N in stock" followed by "$X for 20".
		txtStock.Text = Stats.GetResource(resource) + " in stock\n" +
			"$" + Market.SellValue(resource) + " for " + scale;
		
		// E.g. amount 40 with scale 20 prices 2 lots.
		txtCost.Text = "Amount: $" + Market.SellValue(resource, amount / scale);
		
		txtNum.Text = amount + string.Empty;
		
		// Minus is disabled at one lot, so the amount never falls below scale.
		if (amount == scale)
		{
			btnMinus.controlIsEnabled = false;
		}
		else
		{
			btnMinus.controlIsEnabled = true;
		}
		
		// Plus is disabled when one more lot would exceed stock, e.g. stock 45, amount 40, scale
		// 20 gives 60 > 45.
		if ((amount + scale) > Stats.GetResource(resource))
		{
			btnPlus.controlIsEnabled = false;
		}
		else
		{
			btnPlus.controlIsEnabled = true;
		}
		
		// Sell is disabled when stock is below one lot, e.g. 15 bullets against a lot of 20, even
		// though the type button allowed opening the box.
		if (scale > Stats.GetResource(resource))
		{
			sellBtn.controlIsEnabled = false;
			sellBtn.GetComponentInChildren<SpriteText>().Color = new Color(0.5686275f, 0.5686275f, 0.5686275f);
		}
		else
		{
			sellBtn.controlIsEnabled = true;
			sellBtn.GetComponentInChildren<SpriteText>().Color = Color.white;
		}
	}
	
	public void Plus()
	{
		amount += scale;
		UpdateSell();
	}
	
	public void Minus()
	{
		amount -= scale;
		UpdateSell();
	}
	
	public void Sell()
	{
		// Money is priced by lots, while the stock removed is the full unit amount.
		Stats.GiveResource(eResource.Money, Market.SellValue(resource, amount / scale));
		Stats.GiveResource(resource, -amount);
		
		SellBox.SetActiveRecursively(false);
		// UpdateDisplay runs after EnableTypeButtons, so types with no stock or no value are
		// disabled again.
		EnableTypeButtons();
		UpdateDisplay();
		
		if (resource == eResource.Food)
		{
			// Counts the units of food sold, not lots.
			SkullInfo.Instance.Increment(eSkull.Sell_Food, amount);
		}
	}
	
	public void Cancel()
	{
		SellBox.SetActiveRecursively(false);
		EnableTypeButtons();
		UpdateDisplay();
	}
	
	public void BuyPanel()
	{
		panelManager.BringIn(buyPanel);
	}
}
