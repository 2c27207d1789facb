/*
 * Runs an auto shop screen that sells batteries, mufflers and tires from the Market into the
 * player's Stats, and hands upgrades and repairs off to other panels. UpdateDisplay shows money
 * and prices, and greys out item buttons whose supply is zero. The Buy*Display methods open a buy
 * box for one resource. Plus, Minus and UpdateBuy then step the quantity by scale and enable each
 * button by supply and money. Buy or Cancel closes the box, turns the item buttons back on and
 * refreshes the display.
 */
using UnityEngine;

public class AutoShopPanel : MonoBehaviour
{
	
	public SpriteText		yourMoney;
	
	public BetterPanelManager panelManager;
	public GameObject upgradePanel;
	public GameObject repairAutoShopPanel;
	
	public UIButton		btnBattery;
	public UIButton		btnMuffler;
	public UIButton		btnTire;
	public UIButton		btnUpgrade;
	public GameObject	upgradeSlot;
	public GameObject	upgradeSprite;
	/// <summary>
	/// Instance of upgradeSprite, created under this panel the first time an upgrade is offered and
	/// reused on later refreshes.
	/// </summary>
	private GameObject	upSprite;
	
	public SpriteText	txtBattery;
	public SpriteText	txtMuffler;
	public SpriteText	txtTire;
	public SpriteText	txtUpgrade;
	public SpriteText	txtRepairs;
	
	
	// Buy Box
	public GameObject		BuyBox;
	public PackedSprite		sprItem;
	public SpriteText		txtItem;
	public SpriteText		txtStock;
	public SpriteText		txtNum;
	public SpriteText		txtCost;
	
	/// <summary>
	/// Quantity step for the buy box, and the lot size that Market.Value prices; each Buy*Display
	/// sets it to 1.
	/// </summary>
	private int		scale;
	private eResource	resource;
	/// <summary>
	/// Units chosen in the buy box; the Minus and Plus gating keeps it a multiple of scale, no
	/// lower than scale.
	/// </summary>
	private int		amount;
	
	public UIButton		btnPlus;
	public UIButton		btnMinus;
	public UIButton		buyBtn;
	
	void OnDestroy()
	{
		yourMoney = null;
		panelManager = null;
		upgradePanel = null;
		repairAutoShopPanel = null;
		btnBattery = null;
		btnMuffler = null;
		btnTire = null;
		btnUpgrade = null;
		upgradeSlot = null;
		upgradeSprite = null;
		upSprite = null;
		txtBattery = null;
		txtMuffler = null;
		txtTire = null;
		txtUpgrade = null;
		txtRepairs = null;
		BuyBox = null;
		sprItem = null;
		txtItem = null;
		txtStock = null;
		txtNum = null;
		txtCost = null;
		btnPlus = null;
		btnMinus = null;
		buyBtn = null;
	}
	
	/// <summary>
	/// The three item buttons are turned on first so that UpdateDisplay can then disable any that
	/// are out of stock.
	/// </summary>
	void OnEnable ()
	{
		EnableTypeButtons();
		UpdateDisplay();
		BuyBox.SetActiveRecursively(false);
	}
	
	public void UpdateDisplay ()
	{
		yourMoney.Text = "Your Money: $" + Stats.Money;
		//  Battery
		txtBattery.Text = "$" + Market.valueBattery;
		
		//  Muffler
		txtMuffler.Text = "$" + Market.valueMuffler;
		
		//  Tire
		txtTire.Text = "$" + Market.valueTire;
		
		// Upgrade
		txtUpgrade.Text = "$" + Market.valueUpgrade;
		
		// Repairs
		txtRepairs.Text = "$" + Market.valueRepairs;
		
		#region Button Disabling
		
		//  Battery
		if (Market.supplyBattery == 0)
		{
			btnBattery.controlIsEnabled = false;
			btnBattery.GetComponentInChildren<SpriteText>().Color = DISABLED;
		}
		else
		{
			btnBattery.controlIsEnabled = true;
			btnBattery.GetComponentInChildren<SpriteText>().Color = Color.white;
			txtBattery.Text = "$" + Market.valueBattery;
		}
		
		//  Muffler
		if (Market.supplyMuffler == 0)
		{
			btnMuffler.controlIsEnabled = false;			
			btnMuffler.GetComponentInChildren<SpriteText>().Color = DISABLED;
		}
		else
		{
			btnMuffler.controlIsEnabled = true;
			btnMuffler.GetComponentInChildren<SpriteText>().Color = Color.white;
			txtMuffler.Text = "$" + Market.valueMuffler;
		}

		//  Tire	
		if (Market.supplyTire == 0)
		{
			btnTire.controlIsEnabled = false;
			btnTire.GetComponentInChildren<SpriteText>().Color = DISABLED;
		}
		else
		{
			btnTire.controlIsEnabled = true;
			btnTire.GetComponentInChildren<SpriteText>().Color = Color.white;
			txtTire.Text = "$" + Market.valueTire;
		}
		
		// Upgrade
		if (Market.carUpgrade != null)
		{
			// An offered upgrade enables the button and shows its sprite at the upgrade's frame;
			// the sprite is instantiated only once, then reused.
			btnUpgrade.controlIsEnabled = true;
			btnUpgrade.GetComponentInChildren<SpriteText>().Color = Color.white;
			if (upSprite == null)
			{
				upSprite = (GameObject)Instantiate(upgradeSprite, upgradeSlot.transform.position, Quaternion.identity);
				upSprite.transform.parent = gameObject.transform;
			}
			upSprite.GetComponent<PackedSprite>().PlayAnim(0);
			upSprite.GetComponent<PackedSprite>().SetCurFrame(Market.carUpgrade.frame);
		}
		else
		{
			// With no upgrade, the button is greyed and the sprite destroyed; Unity's null check
			// on a destroyed object lets a later upgrade instantiate a new one.
			btnUpgrade.controlIsEnabled = false;
			btnUpgrade.GetComponentInChildren<SpriteText>().Color = DISABLED;
			if (upSprite != null)
			{
				Destroy(upSprite);
			}
		}
		#endregion
	}
	
	public void DisableTypeButtons ()
	{
		btnBattery.controlIsEnabled = false;
		btnMuffler.controlIsEnabled = false;
		btnTire.controlIsEnabled = false;
		btnUpgrade.controlIsEnabled = false;
	}

	/// <summary>
	/// Leaves the upgrade button alone; UpdateDisplay sets it from whether Market.carUpgrade is
	/// set.
	/// </summary>
	public void EnableTypeButtons ()
	{
		btnBattery.controlIsEnabled = true;
		btnMuffler.controlIsEnabled = true;
		btnTire.controlIsEnabled = true;
	}

	
	/// <summary>
	/// Opens the buy box with the quantity reset to one lot; the muffler and tire versions differ
	/// only in resource and prompt.
	/// </summary>
	public void BuyBatteryDisplay ()
	{
		BuyBox.SetActiveRecursively(true);
		DisableTypeButtons();
		
		scale = amount = 1;
		resource = eResource.Battery;
		
		txtItem.Text = "Buy how many\nbatteries?";
		
		UpdateBuy();
	}
	
	public void BuyMufflerDisplay ()
	{
		BuyBox.SetActiveRecursively(true);
		DisableTypeButtons();
		
		scale = amount = 1;
		resource = eResource.Muffler;
		
		txtItem.Text = "Buy how many\nmufflers?";
		
		UpdateBuy();
	}

	public void BuyTireDisplay ()
	{
		BuyBox.SetActiveRecursively(true);
		DisableTypeButtons();
		
		scale = amount = 1;
		resource = eResource.Tire;
		
		txtItem.Text = "Buy how many\ntires?";
		
		UpdateBuy();
	}

	/// <summary>
	/// Upgrades and repairs use their own panels, brought in through panelManager, while this
	/// panel's item buttons stay disabled.
	/// </summary>
	public void BuyUpgradeDisplay ()
	{
		DisableTypeButtons();
		panelManager.BringIn(upgradePanel);
	}
	
	public void BuyRepairsDisplay ()
	{
		DisableTypeButtons();
		panelManager.BringIn(repairAutoShopPanel);
	}
	
	public void UpdateBuy ()
	{
		txtStock.Text = Market.Value(resource) + " for " + scale;
		// Cost is the lot price times the number of lots: with scale 1, a value of 20 and amount
		// 3, it shows $60.
		txtCost.Text = "Cost: $" + Market.Value(resource) * amount/scale;
		txtNum.Text = amount + "";

		// Minus is off at a single lot, so amount cannot drop below scale.
		if (amount == scale)
		{
			btnMinus.controlIsEnabled = false;
		}
		else
		{
			btnMinus.controlIsEnabled = true;
		}
		
		// Plus is off when one more step would exceed supply or money: with value 20, scale 1,
		// amount 2 and $50, the next step costs 60 and is refused.
		if (amount + scale > Market.Supply(resource) || Market.Value(resource) * (amount + scale)/scale > Stats.Money)
		{
			btnPlus.controlIsEnabled = false;
		}
		else
		{
			btnPlus.controlIsEnabled = true;
		}
		
		// The buy button needs money for at least one lot, and its text is greyed along with it.
		if (Market.Value(resource) * scale > Stats.Money)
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
		// Money is taken as a negative grant of the same total UpdateBuy showed; the units are
		// then granted and removed from the market supply.
		Stats.GiveResource(eResource.Money, -Market.Value(resource) * amount/scale);
		Stats.GiveResource(resource, amount);
		
		Market.RemoveSupply(resource, amount);
		
		BuyBox.SetActiveRecursively(false);
		
		EnableTypeButtons();
		
		UpdateDisplay();
		
		// Only muffler purchases count toward eSkull.Buy_CarParts.
		if (resource == eResource.Muffler)
		{
			SkullInfo.Instance.Increment(eSkull.Buy_CarParts);
		}
	}
	
	public void Cancel ()
	{
		BuyBox.SetActiveRecursively(false);
		
		EnableTypeButtons();
		UpdateDisplay();
	}
	
	#region Color Consts
	/// <summary>
	/// Grey for disabled button text; each read builds a new Color.
	/// </summary>
	private Color DISABLED
	{
		get { return new Color(.5686275f, .5686275f, .5686275f); }
	}
	#endregion
}
