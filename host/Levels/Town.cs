// The town panels of the Road scene. On the main manager: the city splash (CityPanel; its Close goes on to the road menu). In the road
// menu: the town tab (TownTab) with the town (TownPanel) and what it opens (market: BuyPanel and SellPanel, JobsPanel, TalkPanel, the
// auto shop in cities: AutoShopPanel with RepairAutoShopPanel and CarUpgradePanel, the combat trainer elsewhere: CombatTrainerPanel), the
// supplies tab (SuppliesPanel, with the techniques learned: CombatTrainingPanel) and the trade button (TradePanel).
using System.Collections.Generic;
using UnityEngine;

public static partial class Levels
{
	/// <summary>
	/// Adds the town and supply panels of the Road scene. Only the city splash goes into panels,
	/// the main manager's list. Every other panel is parented to the menu manager's object and
	/// added to menuPanels. Town services are registered through SubPanel with an opening button
	/// placed on the town panel and a Back button on the service panel. Tabs and the trade button
	/// are created inside the tabs object that is passed in.
	/// </summary>
	static partial void RoadTown(GameObject roadRoot, BetterPanelManager manager, List<QuavivoPanel> panels, GPS gps, MenuPanel menu,
		BetterPanelManager menuManager, List<QuavivoPanel> menuPanels, GameObject tabs, GameObject partyPanel, SpriteText backText)
	{
		// m is the parent of every menu panel built below.
		GameObject m = menuManager.gameObject;

		// city splash
		GameObject cityObj = Make.Obj("CityPanel", manager.gameObject);
		// CityPanel gets the main manager and the menu panel's object, and its Continue button
		// invokes Close.
		CityPanel city = cityObj.AddComponent<CityPanel>();
		city.image1 = Make.Add<PackedSprite>("Image1", cityObj);
		city.image2 = Make.Add<PackedSprite>("Image2", cityObj);
		city.locationText = Make.Text("Location", cityObj);
		city.PanelManager = manager;
		city.menuPanel = menu.gameObject;
		Make.Button("Continue", cityObj, "Continue", city, "Close");
		// Panels with one object gives a one-element array, so [0] is the city entry, with no
		// button.
		panels.Add(Panels(cityObj)[0]);
		// gps keeps the splash in cityPanel.
		gps.cityPanel = city;

		// town
		GameObject townObj = Make.Obj("TownPanel", m);
		TownPanel town = townObj.AddComponent<TownPanel>();
		town.images = Make.Obj("Images", townObj);
		// Reflection fills the town's image slots. Type.GetFields returns public fields. Every
		// GameObject field still null after AddComponent gets a new PackedSprite object, named
		// after the field, under Images. images was set just before, so it is skipped.
		// autoShopButton and combatTrainerButton are also still null at this point and are
		// excluded by name, because they receive their buttons further down. A field named Foo,
		// for example, becomes child "Foo" of Images.
		foreach (System.Reflection.FieldInfo f in typeof(TownPanel).GetFields())
			if (f.FieldType == typeof(GameObject) && f.GetValue(town) == null && f.Name != "autoShopButton" && f.Name != "combatTrainerButton")
				f.SetValue(town, Make.Add<PackedSprite>(f.Name, town.images).gameObject);
		// The town tab is a toggle button with no method. The TownTab added to it holds the menu
		// manager, the town and party panels, and the back text.
		UIStateToggleBtn townTabButton = Make.Button<UIStateToggleBtn>("TownTab", tabs, "Town", null, null);
		TownTab townTab = townTabButton.gameObject.AddComponent<TownTab>();
		townTab.menuPanelManager = menuManager;
		townTab.townPanel = townObj;
		townTab.partyPanel = partyPanel;
		townTab.backText = backText;
		// The town panel is registered with a tab instead of a button.
		menuPanels.Add(new QuavivoPanel { panel = townObj, tab = townTabButton, optionalButtons = new UIButton[0] });

		// market: buy and sell
		GameObject buyObj = Make.Obj("BuyPanel", m);
		BuyPanel buy = buyObj.AddComponent<BuyPanel>();
		GameObject sellObj = Make.Obj("SellPanel", m);
		SellPanel sell = sellObj.AddComponent<SellPanel>();
		buy.yourMoney = Make.Text("Money", buyObj);
		buy.btnAmmo = Make.Button("Ammo", buyObj, "Ammo", buy, "BuyAmmoDisplay");
		// The assignment inside the argument both stores the item object in objAmmo and makes it
		// the parent of the price text. Food, Fuel, Medkit and Scrap repeat this pattern, each
		// button invoking Buy<Item>Display.
		buy.txtAmmo = Make.Text("AmmoPrice", buy.objAmmo = Make.Obj("AmmoItem", buyObj));
		buy.btnFood = Make.Button("Food", buyObj, "Food", buy, "BuyFoodDisplay");
		buy.txtFood = Make.Text("FoodPrice", buy.objFood = Make.Obj("FoodItem", buyObj));
		buy.btnFuel = Make.Button("Fuel", buyObj, "Fuel", buy, "BuyFuelDisplay");
		buy.txtFuel = Make.Text("FuelPrice", buy.objFuel = Make.Obj("FuelItem", buyObj));
		buy.btnMedkit = Make.Button("Medkit", buyObj, "Medkits", buy, "BuyMedkitDisplay");
		buy.txtMedkit = Make.Text("MedkitPrice", buy.objMedkit = Make.Obj("MedkitItem", buyObj));
		buy.btnScrap = Make.Button("Scrap", buyObj, "Scrap", buy, "BuyScrapDisplay");
		buy.txtScrap = Make.Text("ScrapPrice", buy.objScrap = Make.Obj("ScrapItem", buyObj));
		// BuyBox holds the quantity dialog. Plus, Minus, Buy and Cancel all call the buy panel.
		buy.BuyBox = Make.Obj("BuyBox", buyObj);
		buy.sprItem = Make.Add<PackedSprite>("Item", buy.BuyBox);
		buy.txtItem = Make.Text("Question", buy.BuyBox);
		buy.txtStock = Make.Text("Stock", buy.BuyBox);
		buy.txtNum = Make.Text("Amount", buy.BuyBox);
		buy.txtCost = Make.Text("Cost", buy.BuyBox);
		buy.btnPlus = Make.Button("Plus", buy.BuyBox, "+", buy, "Plus");
		buy.btnMinus = Make.Button("Minus", buy.BuyBox, "-", buy, "Minus");
		buy.buyBtn = Make.Button("Buy", buy.BuyBox, "Buy", buy, "Buy");
		Make.Button("Cancel", buy.BuyBox, "Cancel", buy, "Cancel");
		// The Sell button here and the Buy button on the sell panel switch sides. Each panel holds
		// the other's object, and both share menuManager.
		Make.Button("SellTab", buyObj, "Sell", buy, "SellPanel");
		buy.panelManager = sell.panelManager = menuManager;
		buy.sellPanel = sellObj;
		sell.buyPanel = buyObj;
		sell.yourMoney = Make.Text("Money", sellObj);
		// A fixed five-line label list: Fuel, Scrap, Food, Medkits, Ammo.
		Make.Text("Items", sellObj, "Fuel\nScrap\nFood\nMedkits\nAmmo");
		sell.txtAmount = Make.Text("Have", sellObj);
		sell.txtValue = Make.Text("Pays", sellObj);
		sell.btnAmmo = Make.Button("Ammo", sellObj, "Ammo", sell, "SellAmmoDisplay");
		sell.btnFood = Make.Button("Food", sellObj, "Food", sell, "SellFoodDisplay");
		sell.btnFuel = Make.Button("Fuel", sellObj, "Fuel", sell, "SellFuelDisplay");
		sell.btnMedkit = Make.Button("Medkit", sellObj, "Medkits", sell, "SellMedkitDisplay");
		sell.btnScrap = Make.Button("Scrap", sellObj, "Scrap", sell, "SellScrapDisplay");
		// SellBox has the same layout as BuyBox, with Sell in place of Buy.
		sell.SellBox = Make.Obj("SellBox", sellObj);
		sell.sprItem = Make.Add<PackedSprite>("Item", sell.SellBox);
		sell.txtItem = Make.Text("Question", sell.SellBox);
		sell.txtStock = Make.Text("Stock", sell.SellBox);
		sell.txtNum = Make.Text("Amount", sell.SellBox);
		sell.txtCost = Make.Text("Cost", sell.SellBox);
		sell.btnPlus = Make.Button("Plus", sell.SellBox, "+", sell, "Plus");
		sell.btnMinus = Make.Button("Minus", sell.SellBox, "-", sell, "Minus");
		sell.sellBtn = Make.Button("Sell", sell.SellBox, "Sell", sell, "Sell");
		Make.Button("Cancel", sell.SellBox, "Cancel", sell, "Cancel");
		Make.Button("BuyTab", sellObj, "Buy", sell, "BuyPanel");
		// The Market button on the town panel opens the buy panel. The sell panel gets no opening
		// button and is reached through the Sell button on the buy panel.
		menuPanels.Add(SubPanel(buyObj, Make.Button("Market", townObj, "Market", null, null), Make.Button("Back", buyObj, "Back", null, null)));
		menuPanels.Add(SubPanel(sellObj, null, Make.Button("Back", sellObj, "Back", null, null)));

		// jobs
		GameObject jobsObj = Make.Obj("JobsPanel", m);
		JobsPanel jobs = jobsObj.AddComponent<JobsPanel>();
		jobs.menuPanel = menu.gameObject;
		// Two job slots with empty labels, invoking Job1 and Job2.
		jobs.buttons = new UIButton[] { Make.Button("Job1", jobsObj, "", jobs, "Job1"), Make.Button("Job2", jobsObj, "", jobs, "Job2") };
		// noMore stores the text's GameObject, not the text component.
		jobs.noMore = Make.Text("NoMore", jobsObj, "There is no more work here.").gameObject;
		jobs.popUpPrefab = Popup<RoadPopup>("JobPopup", "Close");
		menuPanels.Add(SubPanel(jobsObj, Make.Button("Jobs", townObj, "Jobs", null, null), Make.Button("Back", jobsObj, "Back", null, null)));

		// talk
		GameObject talkObj = Make.Obj("TalkPanel", m);
		TalkPanel talk = talkObj.AddComponent<TalkPanel>();
		// Talk lore starts as an empty list.
		talk.lore = new List<string>();
		talk.talkText = Make.Text("Talk", talkObj);
		menuPanels.Add(SubPanel(talkObj, Make.Button("Talk", townObj, "Talk", null, null), Make.Button("Back", talkObj, "Back", null, null)));

		// auto shop (cities), its repairs and its upgrade
		GameObject shopObj = Make.Obj("AutoShopPanel", m);
		AutoShopPanel shop = shopObj.AddComponent<AutoShopPanel>();
		GameObject repairObj = Make.Obj("RepairAutoShopPanel", m);
		RepairAutoShopPanel repair = repairObj.AddComponent<RepairAutoShopPanel>();
		GameObject upgradeObj = Make.Obj("CarUpgradePanel", m);
		CarUpgradePanel upgrade = upgradeObj.AddComponent<CarUpgradePanel>();
		// One icon prefab with a PackedSprite is shared as shop.upgradeSprite and as
		// upgrade.carUpSpriteSheet.
		GameObject icons = Make.Prefab("CarUpgradeIcon");
		icons.AddComponent<PackedSprite>();
		// All three panels share menuManager. The shop holds both sub-panels, and both hold the
		// shop.
		shop.panelManager = repair.panelManager = upgrade.panelManager = menuManager;
		shop.upgradePanel = upgradeObj;
		shop.repairAutoShopPanel = repairObj;
		repair.autoShopPanel = upgrade.autoShopPanel = shopObj;
		shop.yourMoney = Make.Text("Money", shopObj);
		shop.btnBattery = Make.Button("Battery", shopObj, "Battery", shop, "BuyBatteryDisplay");
		shop.txtBattery = Make.Text("BatteryPrice", shopObj);
		shop.btnMuffler = Make.Button("Muffler", shopObj, "Muffler", shop, "BuyMufflerDisplay");
		shop.txtMuffler = Make.Text("MufflerPrice", shopObj);
		shop.btnTire = Make.Button("Tire", shopObj, "Tire", shop, "BuyTireDisplay");
		shop.txtTire = Make.Text("TirePrice", shopObj);
		shop.btnUpgrade = Make.Button("Upgrade", shopObj, "Upgrade", shop, "BuyUpgradeDisplay");
		shop.txtUpgrade = Make.Text("UpgradePrice", shopObj);
		shop.upgradeSlot = Make.Obj("UpgradeSlot", shopObj);
		shop.upgradeSprite = icons;
		// Repairs invokes BuyRepairsDisplay, and unlike the other shop buttons its button is not
		// stored.
		Make.Button("Repairs", shopObj, "Repairs", shop, "BuyRepairsDisplay");
		shop.txtRepairs = Make.Text("RepairsPrice", shopObj);
		shop.BuyBox = Make.Obj("BuyBox", shopObj);
		shop.sprItem = Make.Add<PackedSprite>("Item", shop.BuyBox);
		shop.txtItem = Make.Text("Question", shop.BuyBox);
		shop.txtStock = Make.Text("Stock", shop.BuyBox);
		shop.txtNum = Make.Text("Amount", shop.BuyBox);
		shop.txtCost = Make.Text("Cost", shop.BuyBox);
		shop.btnPlus = Make.Button("Plus", shop.BuyBox, "+", shop, "Plus");
		shop.btnMinus = Make.Button("Minus", shop.BuyBox, "-", shop, "Minus");
		shop.buyBtn = Make.Button("Buy", shop.BuyBox, "Buy", shop, "Buy");
		Make.Button("Cancel", shop.BuyBox, "Cancel", shop, "Cancel");
		repair.yourMoney = Make.Text("Money", repairObj);
		repair.message = Make.Text("Message", repairObj);
		repair.repairButton = Make.Button("Repair", repairObj, "Repair", repair, "Repair");
		// The repair panel's Cancel method sits behind a button labelled Back.
		Make.Button("Cancel", repairObj, "Back", repair, "Cancel");
		repair.health = Bars(repairObj);
		repair.topCarSpr = Make.Add<PackedSprite>("Top", repairObj);
		repair.frontCarSpr = Make.Add<PackedSprite>("Front", repairObj);
		repair.bottomCarSpr = Make.Add<PackedSprite>("Bottom", repairObj);
		repair.miscCarSpr = Make.Add<PackedSprite>("Misc", repairObj);
		upgrade.carUpSpriteSheet = icons;
		upgrade.yourMoney = Make.Text("Money", upgradeObj);
		upgrade.newPart = Make.Obj("NewPart", upgradeObj);
		upgrade.newText = Make.Text("Offer", upgrade.newPart);
		upgrade.name = Make.Text("Name", upgrade.newPart);
		upgrade.desc = Make.Text("Description", upgrade.newPart);
		upgrade.iconPos = Make.Obj("Icon", upgrade.newPart);
		// replacePart pairs New* and Old* texts with an icon position for each side. newPart has a
		// single set of these.
		upgrade.replacePart = Make.Obj("ReplacePart", upgradeObj);
		upgrade.replaceText = Make.Text("Offer", upgrade.replacePart);
		upgrade.newName = Make.Text("NewName", upgrade.replacePart);
		upgrade.newDesc = Make.Text("NewDescription", upgrade.replacePart);
		upgrade.newIconPos = Make.Obj("NewIcon", upgrade.replacePart);
		upgrade.oldName = Make.Text("OldName", upgrade.replacePart);
		upgrade.oldDesc = Make.Text("OldDescription", upgrade.replacePart);
		upgrade.oldIconPos = Make.Obj("OldIcon", upgrade.replacePart);
		upgrade.buyButton = Make.Button("Buy", upgradeObj, "Buy", upgrade, "Buy");
		Make.Button("Cancel", upgradeObj, "Cancel", upgrade, "Cancel");
		UIButton shopButton = Make.Button("AutoShop", townObj, "Auto Shop", null, null);
		// Fills one of the two fields the reflection loop excluded.
		town.autoShopButton = shopButton.gameObject;
		menuPanels.Add(SubPanel(shopObj, shopButton, Make.Button("Back", shopObj, "Back", null, null)));
		// The repair and upgrade panels are registered without an opening or Back button.
		menuPanels.Add(Panels(repairObj)[0]);
		menuPanels.Add(Panels(upgradeObj)[0]);

		// combat trainer (towns that are not cities)
		GameObject trainerObj = Make.Obj("CombatTrainerPanel", m);
		CombatTrainerPanel trainer = trainerObj.AddComponent<CombatTrainerPanel>();
		trainer.offerText = Make.Text("Offer", trainerObj);
		trainer.yourMoney = Make.Text("Money", trainerObj);
		trainer.buyStuff = Make.Obj("Technique", trainerObj);
		trainer.newName = Make.Text("Name", trainer.buyStuff);
		trainer.newDesc = Make.Text("Description", trainer.buyStuff);
		Make.Text("Slots", trainer.buyStuff, "Learn it in place of:");
		// Three BTButton slots invoke ReplaceTech1, ReplaceTech2 and ReplaceTech3 on the trainer.
		trainer.tech1Button = Make.Button<BTButton>("Tech1", trainer.buyStuff, "", trainer, "ReplaceTech1");
		trainer.tech2Button = Make.Button<BTButton>("Tech2", trainer.buyStuff, "", trainer, "ReplaceTech2");
		trainer.tech3Button = Make.Button<BTButton>("Tech3", trainer.buyStuff, "", trainer, "ReplaceTech3");
		UIButton trainerButton = Make.Button("CombatTrainer", townObj, "Combat Trainer", null, null);
		// Fills the other excluded field.
		town.combatTrainerButton = trainerButton.gameObject;
		menuPanels.Add(SubPanel(trainerObj, trainerButton, Make.Button("Back", trainerObj, "Back", null, null)));

		// supplies (a tab on the road and in town) with the techniques learned
		GameObject suppliesObj = Make.Obj("SuppliesPanel", m);
		SuppliesPanel supplies = suppliesObj.AddComponent<SuppliesPanel>();
		supplies.menuPanel = menu.gameObject;
		// A fixed nine-line label list. numText holds the figures shown beside it.
		Make.Text("Items", suppliesObj, "Fuel\nScrap\nFood\nMedkits\nAmmo\nTires\nBatteries\nMufflers\nMoney");
		supplies.numText = Make.Text("Numbers", suppliesObj);
		supplies.timeText = Make.Text("Time", suppliesObj);
		supplies.zombieActivityText = Make.Text("ZombieActivity", suppliesObj);
		Make.Button("Scavenge", suppliesObj, "Scavenge", supplies, "Scavenge");
		// This button, on the supplies panel, is stored in combatTrainingButton and opens the
		// training panel through SubPanel below.
		UIButton trainingButton = Make.Button("CombatTraining", suppliesObj, "Combat Training", null, null);
		supplies.combatTrainingButton = trainingButton.gameObject;
		// Supplies is registered with a SuppliesTab toggle in tabs, like the town tab.
		menuPanels.Add(new QuavivoPanel { panel = suppliesObj, tab = Make.Button<UIStateToggleBtn>("SuppliesTab", tabs, "Supplies", null, null), optionalButtons = new UIButton[0] });
		GameObject trainingObj = Make.Obj("CombatTrainingPanel", m);
		CombatTrainingPanel training = trainingObj.AddComponent<CombatTrainingPanel>();
		training.infoWindow = Make.Obj("Info", trainingObj);
		training.currentName = Make.Text("Name", training.infoWindow);
		training.currentDesc = Make.Text("Description", training.infoWindow);
		// Three technique slots invoke InfoTech1, InfoTech2 and InfoTech3 and fill the Info
		// window's name and description.
		training.tech1Button = Make.Button<BTButton>("Tech1", trainingObj, "", training, "InfoTech1");
		training.tech2Button = Make.Button<BTButton>("Tech2", trainingObj, "", training, "InfoTech2");
		training.tech3Button = Make.Button<BTButton>("Tech3", trainingObj, "", training, "InfoTech3");
		training.training1Spr = Make.Add<PackedSprite>("Training1", trainingObj);
		training.training2Spr = Make.Add<PackedSprite>("Training2", trainingObj);
		training.training3Spr = Make.Add<PackedSprite>("Training3", trainingObj);
		menuPanels.Add(SubPanel(trainingObj, trainingButton, Make.Button("Back", trainingObj, "Back", null, null)));

		// trade (its No/Done button brings the tabs back when no one is left)
		GameObject tradeObj = Make.Obj("TradePanel", m);
		TradePanel trade = tradeObj.AddComponent<TradePanel>();
		trade.panelManager = menuManager;
		// Uses the same nine-line label list as the supplies panel.
		Make.Text("Items", tradeObj, "Fuel\nScrap\nFood\nMedkits\nAmmo\nTires\nBatteries\nMufflers\nMoney");
		trade.numText = Make.Text("Numbers", tradeObj);
		trade.tradeText = Make.Text("Offer", tradeObj);
		trade.waitText = Make.Text("Waiting", tradeObj);
		trade.yesButton = Make.Button("Yes", tradeObj, "Yes", trade, "YesButton");
		// No invokes NoDoneButton.
		trade.noButton = Make.Button("No", tradeObj, "No", trade, "NoDoneButton");
		trade.waitButton = Make.Button("Wait", tradeObj, "Keep Waiting", trade, "WaitForTrade");
		trade.supplySprites = new PackedSprite[3];
		// Three sprites, Supply1..Supply3.
		for (int i = 0; i < 3; i++)
			trade.supplySprites[i] = Make.Add<PackedSprite>("Supply" + (i + 1), tradeObj);
		// Trade sits in the tabs row but is registered with button, not tab, unlike the town and
		// supplies entries.
		menuPanels.Add(new QuavivoPanel { panel = tradeObj, button = Make.Button("TradeButton", tabs, "Trade", null, null), optionalButtons = new UIButton[0] });
	}
}
