// The Road scene "RoadRoot": GPS with its landmark table, MapEvents with its event tables, the scenery (backgrounds, car, sun and moon,
// weather, landmark), the main panel manager with the road panel (health bars, stat display, Stop/Pause/Skulls), the road menu (its own
// panel manager: party with pace and rations, rest, repair, medkits, put down, map, car, car parts) and the pause menu (pause, skulls).
// The town panels are RoadTown's (the city helper's), built where the road menu's panels are listed.
using System.Collections.Generic;
using UnityEngine;

public static partial class Levels
{
	// the town panels: they add their panels to the main and menu managers' lists and set gps.cityPanel
	static partial void RoadTown(GameObject roadRoot, BetterPanelManager manager, List<QuavivoPanel> panels, GPS gps, MenuPanel menu,
		BetterPanelManager menuManager, List<QuavivoPanel> menuPanels, GameObject tabs, GameObject partyPanel, SpriteText backText);

	/// <summary>
	/// Everything is built first. The managers' panel arrays are assigned only at the end, after
	/// RoadTown has appended its town panels to both lists.
	/// </summary>
	static partial void Road()
	{
		Make.Camera();
		NeedCore();
		GameObject root = Make.Obj("RoadRoot");
		BetterPanelManager main = Make.Add<BetterPanelManager>("MainPanelManager", root);

		// road panel
		GameObject roadObj = Make.Obj("RoadPanel", main.gameObject);
		RoadPanel roadPanel = roadObj.AddComponent<RoadPanel>();
		// The display manager switches between the health bars and the stat display. BringIn0 and
		// BringIn1 index its panels array, where 0 is the health bars and 1 is the stat display.
		BetterPanelManager display = Make.Add<BetterPanelManager>("Display", roadObj);
		roadPanel.healthBars = Bars(display.gameObject);
		roadPanel.statDisplay = Make.Add<StatDisplay>("StatDisplay", display.gameObject);
		roadPanel.statDisplay.statText = Make.Text("Labels", roadPanel.statDisplay.gameObject);
		roadPanel.statDisplay.numText = Make.Text("Numbers", roadPanel.statDisplay.gameObject);
		// Stats lives on the health bars and Health lives on the stat display, so each button
		// leads to the other panel.
		roadPanel.statsButton = Make.Button("Stats", roadPanel.healthBars.gameObject, "Stats", display, "BringIn1").gameObject;
		Make.Button("Health", roadPanel.statDisplay.gameObject, "Health", display, "BringIn0");
		display.InitialPanel = roadPanel.healthBars.gameObject;
		display.panels = Panels(roadPanel.healthBars.gameObject, roadPanel.statDisplay.gameObject);
		roadPanel.menuButton = Make.Button("Stop", roadObj, "Stop", roadPanel, "MenuButton");
		roadPanel.pauseButton = Make.Button("Pause", roadObj, "Pause", roadPanel, "PauseButton").gameObject;
		roadPanel.skullButton = Make.Button("Skulls", roadObj, "Skulls", roadPanel, "SkullButton").gameObject;

		// scenery
		GameObject scenery = Make.Obj("Scenery", root);
		ApocoBackground backdrop = Background<ApocoBackground>("Backdrop", scenery);
		// Backdrop and Road are both ApocoBackground; only the backdrop has bBackground set.
		backdrop.bBackground = true;
		ApocoBackground road = Background<ApocoBackground>("Road", scenery);
		Background<WeatherBackground>("Weather", scenery);
		Make.Add<PackedSprite>("CarAnim", scenery).gameObject.AddComponent<CarAnim>();
		SunMoon sunMoon = Make.Add<SunMoon>("SunMoon", scenery);
		sunMoon.sun = Make.Add<PackedSprite>("Sun", sunMoon.gameObject).gameObject;
		sunMoon.moon = Make.Add<PackedSprite>("Moon", sunMoon.gameObject).gameObject;
		Make.Add<PackedSprite>("Landmark", scenery).gameObject.AddComponent<Locations>();

		// road menu
		GameObject menuObj = Make.Obj("MenuPanel", main.gameObject);
		MenuPanel menu = menuObj.AddComponent<MenuPanel>();
		BetterPanelManager menuManager = Make.Add<BetterPanelManager>("MenuPanelManager", menuObj);
		GameObject tabs = Make.Obj("Tabs", menuObj);
		menuManager.tabs = tabs;
		// Back's label text is passed to RoadTown at the end.
		UIButton back = Make.Button("Back", tabs, "Back", menu, "TabBack");
		menu.skullButton = Make.Button("Skulls", tabs, "Skulls", menu, "SkullButton").gameObject;
		List<QuavivoPanel> menuPanels = new List<QuavivoPanel>();
		GameObject m = menuManager.gameObject;

		GameObject partyObj = Make.Obj("PartyPanel", m);
		PartyMenu party = partyObj.AddComponent<PartyMenu>();
		party.mainPlayer = Make.Add<PackedSprite>("Leader", partyObj);
		// Leader plus four members gives five party slots. This matches the five-entry arrays in
		// Bars, MedkitPanel and KillPanel.
		party.campPartyMembers = new PackedSprite[4];
		for (int i = 0; i < 4; i++)
			party.campPartyMembers[i] = Make.Add<PackedSprite>("Member" + (i + 1), partyObj);
		party.campfire = Make.Add<PackedSprite>("Campfire", partyObj);
		party.endlessScore = Make.Text("EndlessScore", partyObj);
		Bars(partyObj);
		PaceButtons pace = Make.Add<PaceButtons>("Pace", partyObj);
		pace.slow = Make.Button<UIRadioBtn>("Slow", pace.gameObject, "Slow", pace, "SetPaceSlow");
		pace.normal = Make.Button<UIRadioBtn>("Normal", pace.gameObject, "Normal", pace, "SetPaceNormal");
		pace.fast = Make.Button<UIRadioBtn>("Fast", pace.gameObject, "Fast", pace, "SetPaceFast");
		RationButtons rations = Make.Add<RationButtons>("Rations", partyObj);
		rations.small = Make.Button<UIRadioBtn>("Small", rations.gameObject, "Small", rations, "SetRationSmall");
		rations.medium = Make.Button<UIRadioBtn>("Medium", rations.gameObject, "Medium", rations, "SetRationMedium");
		rations.large = Make.Button<UIRadioBtn>("Large", rations.gameObject, "Large", rations, "SetRationLarge");
		// A tabbed panel is entered by its toggle tab and has no opening button. optionalButtons
		// is an empty array rather than null.
		menuPanels.Add(new QuavivoPanel { panel = partyObj, tab = Make.Button<UIStateToggleBtn>("PartyTab", tabs, "Party", null, null), optionalButtons = new UIButton[0] });

		GameObject restObj = Make.Obj("RestPanel", m);
		RestPanel rest = restObj.AddComponent<RestPanel>();
		rest.slider = Make.Button<UISlider>("Hours", restObj, "", null, null);
		rest.minusButton = Make.Button("Minus", restObj, "-", rest, "SubtractHour");
		rest.plusButton = Make.Button("Plus", restObj, "+", rest, "AddHour");
		rest.restButton = Make.Button("Rest", restObj, "Rest", rest, "StartRest");
		rest.backButton = Make.Button("Back", restObj, "Back", null, null);
		rest.stopButton = Make.Button("StopRest", restObj, "Stop", rest, "StopRest");
		rest.restingText = Make.Text("Resting", restObj);
		rest.foodText = Make.Text("Food", restObj);
		rest.health = Bars(restObj);
		// The rest popup's message button calls Close, not Okay.
		rest.popUpPrefab = Popup<RoadPopup>("RestMessage", "Close");
		// Fill runs after the assignments above, so it only adds placeholders for fields this
		// block left unset.
		Make.Fill(rest);
		// The Rest button sits on the tab bar and rest.backButton leaves the panel. The same back
		// button object is both a field of RestPanel and the panel's optional button.
		menuPanels.Add(SubPanel(restObj, Make.Button("RestButton", tabs, "Rest", null, null), rest.backButton));

		GameObject repairObj = Make.Obj("RepairPanel", m);
		RepairPanel repair = repairObj.AddComponent<RepairPanel>();
		repair.slider = Make.Button<UISlider>("Scrap", repairObj, "", null, null);
		repair.minusButton = Make.Button("Minus", repairObj, "-", repair, "Subtract");
		repair.plusButton = Make.Button("Plus", repairObj, "+", repair, "Add");
		repair.repairButton = Make.Button("Repair", repairObj, "Repair", repair, "StartRepair");
		repair.repairButtonText = repair.repairButton.spriteText;
		repair.backButton = Make.Button("Back", repairObj, "Back", null, null);
		repair.chanceText = Make.Text("Chance", repairObj);
		repair.scrapNum = Make.Text("ScrapCount", repairObj);
		repair.health = Bars(repairObj);
		Make.Fill(repair);
		menuPanels.Add(SubPanel(repairObj, Make.Button("RepairButton", tabs, "Repair", null, null), repair.backButton));

		GameObject medkitObj = Make.Obj("MedkitPanel", m);
		MedkitPanel medkits = medkitObj.AddComponent<MedkitPanel>();
		medkits.message = Make.Text("Message", medkitObj);
		medkits.health = Bars(medkitObj);
		// Button1 through Button5 map one-to-one to the five party slots.
		medkits.button = new BTButton[5];
		for (int i = 0; i < 5; i++)
			medkits.button[i] = Make.Button<BTButton>("Member" + (i + 1), medkitObj, "", medkits, "Button" + (i + 1));
		menuPanels.Add(SubPanel(medkitObj, Make.Button("MedkitButton", tabs, "Medkits", null, null), Make.Button("Back", medkitObj, "Back", null, null)));

		GameObject killObj = Make.Obj("KillPanel", m);
		KillPanel kill = killObj.AddComponent<KillPanel>();
		kill.health = Bars(killObj);
		// KillPanel is given the whole road menu object, not its own manager.
		kill.menuPanel = menuObj;
		kill.button = new BTButton[5];
		for (int i = 0; i < 5; i++)
			kill.button[i] = Make.Button<BTButton>("Member" + (i + 1), killObj, "", kill, "Button" + (i + 1));
		menuPanels.Add(SubPanel(killObj, Make.Button("KillButton", tabs, "Put Down", null, null), Make.Button("Back", killObj, "Back", null, null)));

		GPS gps = Make.Add<GPS>("GPS", root);
		// Landmarks are built before the map because the map's line count comes from
		// Landmarks.Count.
		gps.Landmarks = Landmarks();
		// Five rows carry music (mile 0, 944, 1674, 3118, 4580), so this yields clips Road0,
		// Road4, Road7, Road10 and Road13, in landmark order.
		gps.roadTracks = gps.Landmarks.FindAll(l => l.Music != null).ConvertAll(l => l.Music);	// read by an endless start before Awake rebuilds it
		GameObject mapObj = Make.Obj("MapPanel", m);
		Map map = mapObj.AddComponent<Map>();
		map.nums = Make.Text("Miles", mapObj);
		map.map = Make.Add<PackedSprite>("Map", mapObj);
		// A single pixel prefab is shared by every PixelLine.
		GameObject pixel = Make.Prefab("MapPixel");
		pixel.AddComponent<PackedSprite>();
		PixelLine next = null;
		for (int i = gps.Landmarks.Count - 1; i > 0; i--)
		{
			PixelLine line = Make.Add<PixelLine>("PixelLine " + i, mapObj);
			line.mapPixel = pixel;
			line.start = Make.Obj("Dot" + (i - 1), line.gameObject);
			// Dots step 45 units in x from -300 and alternate y between 30 and 0. For i=1 the line
			// goes (-300,30) to (-255,0), and for i=2 it goes (-255,0) to (-210,30). Consecutive
			// lines therefore share an end, and the last one ends at x=375.
			line.start.transform.position = new Vector3(-300 + 45 * (i - 1), 30 * (i % 2), 0);
			line.finish = Make.Obj("Dot" + i, line.gameObject);
			line.finish.transform.position = new Vector3(-300 + 45 * i, 30 * ((i + 1) % 2), 0);
			line.nextLine = next;
			next = line;
		}
		// The index is read before the map is added. After party, rest, repair, medkit and kill it
		// is 5, so the car panel's Map button calls BringIn5. That holds only while no panel is
		// inserted ahead of the map.
		int mapIndex = menuPanels.Count;
		menuPanels.Add(new QuavivoPanel { panel = mapObj, tab = Make.Button<UIStateToggleBtn>("MapTab", tabs, "Map", null, null), optionalButtons = new UIButton[0] });

		GameObject carObj = Make.Obj("CarPanel", m);
		CarPanel car = carObj.AddComponent<CarPanel>();
		// The handler name is built from mapIndex, so it follows the map's position in menuPanels.
		car.mapButton = Make.Button("Map", carObj, "Map", menuManager, "BringIn" + mapIndex).gameObject;
		car.topCarSpr = Make.Add<PackedSprite>("Top", carObj);
		car.frontCarSpr = Make.Add<PackedSprite>("Front", carObj);
		car.bottomCarSpr = Make.Add<PackedSprite>("Bottom", carObj);
		car.miscCarSpr = Make.Add<PackedSprite>("Misc", carObj);
		Bars(carObj);
		menuPanels.Add(new QuavivoPanel { panel = carObj, tab = Make.Button<UIStateToggleBtn>("CarTab", tabs, "Car", null, null), optionalButtons = new UIButton[0] });

		GameObject partsObj = Make.Obj("CarPartsPanel", m);
		CarPartsPanel parts = partsObj.AddComponent<CarPartsPanel>();
		parts.infoWindow = Make.Obj("Info", partsObj);
		parts.currentName = Make.Text("Name", parts.infoWindow);
		parts.currentDesc = Make.Text("Description", parts.infoWindow);
		parts.topPartButton = Make.Button<BTButton>("TopPart", partsObj, "Top", parts, "InfoTop");
		parts.frontPartButton = Make.Button<BTButton>("FrontPart", partsObj, "Front", parts, "InfoFront");
		parts.bottomPartButton = Make.Button<BTButton>("BottomPart", partsObj, "Bottom", parts, "InfoBottom");
		parts.backPartButton = Make.Button<BTButton>("BackPart", partsObj, "Back", parts, "InfoBack");
		parts.miscPartButton = Make.Button<BTButton>("MiscPart", partsObj, "Misc", parts, "InfoMisc");
		parts.topCarSpr = Make.Add<PackedSprite>("Top", partsObj);
		parts.frontCarSpr = Make.Add<PackedSprite>("Front", partsObj);
		parts.bottomCarSpr = Make.Add<PackedSprite>("Bottom", partsObj);
		parts.miscCarSpr = Make.Add<PackedSprite>("Misc", partsObj);
		parts.carUpSpriteSheet = Make.Prefab("CarUpgradeIcons");
		parts.carUpSpriteSheet.AddComponent<PackedSprite>();
		// The core's upgrade table is read at build time, after NeedCore. This component gets no
		// Fill call, so a null here would stay null.
		parts.carUpInfo = CarUpgrades.Instance;
		// The Parts button lives on the car panel, not the tab bar, so this sub-panel opens from
		// inside the car panel and Done leaves it.
		menuPanels.Add(SubPanel(partsObj, Make.Button("Parts", carObj, "Parts", null, null), Make.Button("Done", partsObj, "Done", null, null)));

		// pause menu
		GameObject pauseObj = Make.Obj("PausePanel", main.gameObject);
		// The pause menu has its own manager nested under PausePanel. It switches between the
		// pause menu and the skull panel.
		BetterPanelManager pauseManager = Make.Add<BetterPanelManager>("PausePanelManager", pauseObj);
		GameObject pauseMenuObj = Make.Obj("PauseMenu", pauseManager.gameObject);
		PauseMenu pause = pauseMenuObj.AddComponent<PauseMenu>();
		pause._mainPanelManager = main;
		pause._pausePanelManager = pauseManager;
		pause._roadPanel = roadObj;
		Make.Button("Back", pauseMenuObj, "Back", pause, "BackButton");
		Make.Button("Options", pauseMenuObj, "Options", pause, "Options");
		Make.Button("Title", pauseMenuObj, "Quit to Title", pause, "LoadTitle");
		pause.twitterButton = Make.Button("Twitter", pauseMenuObj, "Twitter", pause, "Twitter").gameObject;
		pause.facebookButton = Make.Button("Facebook", pauseMenuObj, "Facebook", pause, "Facebook").gameObject;
		pause.rateButton = Make.Button("Rate", pauseMenuObj, "Rate", pause, "RateOurGame").gameObject;
		pause.rateText = Make.Text("RateText", pauseMenuObj, "Rate our game!").gameObject;
		pause.quitButton = Make.Button("Quit", pauseMenuObj, "Quit", pause, "Quit").gameObject;
		Make.Button("Website", pauseMenuObj, "Website", pause, "Website");
		// The skull panel is given the main manager and the road panel to return to, not the pause
		// menu.
		GameObject skullObj = Make.Skulls("SkullPanel", pauseManager.gameObject, main, roadObj);
		pauseManager.InitialPanel = pauseMenuObj;
		pauseManager.panels = Panels(pauseMenuObj, skullObj);

		// Cross-references are set only after the road panel, menu and pause menu all exist, since
		// each side points at the others.
		roadPanel.MainPanelManager = main;
		roadPanel.menuPanel = menuObj;
		roadPanel.pausePanel = pauseObj;
		roadPanel.pausePanelManager = pauseManager;
		roadPanel.pauseMenuPanel = pauseMenuObj;
		roadPanel.skullPanel = skullObj;
		menu._mainPanelManager = main;
		menu._roadPanel = roadObj;
		menu._menuPanel = menuObj;
		menu.pausePanel = pauseObj;
		menu.skullPanel = skullObj;
		menu.pausePanelManager = pauseManager;
		menu.backdrop = backdrop;
		menu.road = road;

		// GPS and the road events
		gps.popUpPrefab = Popup<RoadPopup>("RoadPopup", "Okay");
		gps.popUpPromptPrefab = Prompt();
		gps.roadPanel = roadPanel;
		gps.PanelManager = main;
		gps.menuPanel = menuObj;
		gps.backdrop = backdrop;
		gps.road = road;
		RoadEvents(Make.Add<MapEvents>("MapEvents", root));

		// The main manager's list starts as road, menu and pause at indexes 0 to 2; RoadTown
		// appends the town panels after them.
		List<QuavivoPanel> panels = new List<QuavivoPanel>(Panels(roadObj, menuObj, pauseObj));
		// RoadTown runs before Fill(gps). The gps.cityPanel it sets is then already non-null, so
		// Fill keeps it instead of putting a placeholder there.
		RoadTown(root, main, panels, gps, menu, menuManager, menuPanels, tabs, partyObj, back.spriteText);
		// Filled last, once GPS's popups, panels, backdrop, road and city panel are set, so only
		// the remaining fields get placeholders.
		Make.Fill(gps);
		main.InitialPanel = roadObj;
		// ToArray copies the lists, so anything added to them after this point would not reach the
		// managers.
		main.panels = panels.ToArray();
		menuManager.InitialPanel = partyObj;
		menuManager.panels = menuPanels.ToArray();
	}

	// a panel opened by a button (the tabs hide) and left by its back button (the tabs come back with the last tabbed panel)
	static QuavivoPanel SubPanel(GameObject panel, UIButton button, UIButton back)
	{
		// A sub-panel has a button and no tab. The back button is its only optional button.
		return new QuavivoPanel { panel = panel, button = button, optionalButtons = new UIButton[] { back } };
	}

	// the party's health bars and status, and the car's
	static HealthBars Bars(GameObject parent)
	{
		// Five slots cover the leader and four members. Every per-slot array is indexed 0 to 4,
		// and the car's bar, blink, back and status are separate.
		HealthBars bars = Make.Add<HealthBars>("HealthBars", parent);
		GameObject go = bars.gameObject;
		bars.spriteText = Make.Text("Names", go);
		bars.healthBar = new PackedSprite[5];
		bars.healthBarBack = new PackedSprite[5];
		bars.statusIcon = new PackedSprite[5];
		bars.PersonIcon = new PackedSprite[5];
		bars.StatusText = new SpriteText[5];
		for (int i = 0; i < 5; i++)
		{
			bars.healthBar[i] = Make.Add<PackedSprite>("Bar" + i, go);
			bars.healthBarBack[i] = Make.Add<PackedSprite>("BarBack" + i, go);
			bars.statusIcon[i] = Make.Add<PackedSprite>("Icon" + i, go);
			bars.PersonIcon[i] = Make.Add<PackedSprite>("Person" + i, go);
			bars.StatusText[i] = Make.Text("Status" + i, go);
		}
		bars.carBar = Make.Add<PackedSprite>("CarBar", go);
		bars.carBarBlink = Make.Add<PackedSprite>("CarBarBlink", go);
		bars.carBarBack = Make.Add<PackedSprite>("CarBarBack", go);
		bars.carStatus = Make.Text("CarStatus", go);
		return bars;
	}

	/// <summary>
	/// Each background gets a tile prefab named name + "Tile" with a 256-wide sprite. It is filled
	/// only after spritePrefab is set, so the tile is kept.
	/// </summary>
	static T Background<T>(string name, GameObject parent) where T : ScrollingBackground
	{
		T background = Make.Add<T>(name, parent);
		background.spritePrefab = Make.Prefab(name + "Tile");
		background.spritePrefab.AddComponent<PackedSprite>().width = 256;
		return Make.Fill(background);
	}

	// a road popup: its message is the button that closes it (RoadPopup.Okay on the road, Close over a rest or time popup; Close's
	// timePopup/restPanel are set by whoever opens it)
	public static GameObject Popup<T>(string name, string method) where T : RoadPopup
	{
		// The same builder serves RoadPopup and its subclasses; T decides which component the
		// prefab carries.
		GameObject prefab = Make.Prefab(name);
		T popup = prefab.AddComponent<T>();
		// The message text is the label of a button that calls the given method, so tapping the
		// message closes the popup.
		popup.messageText = Make.Button<BTButton>("Message", prefab, "", popup, method).spriteText;
		popup.twitterObj = Make.Button("Tweet", prefab, "Tweet", popup, "Tweet").gameObject;
		popup.openSound = new AudioClip();
		return prefab;
	}

	// a road question (tombstone, point of interest): Yes or No
	static GameObject Prompt()
	{
		// message and messageText both point at the same SpriteText.
		GameObject prefab = Make.Prefab("RoadPopupPrompt");
		RoadPopupPrompt prompt = prefab.AddComponent<RoadPopupPrompt>();
		prompt.message = prompt.messageText = Make.Text("Message", prefab);
		prompt.twitterObj = Make.Button("Tweet", prefab, "Tweet", prompt, "Tweet").gameObject;
		Make.Button("Yes", prefab, "Yes", prompt, "Yes");
		Make.Button("No", prefab, "No", prompt, "No");
		prompt.openSound = new AudioClip();
		return prefab;
	}
}

public static partial class Levels
{
	// GPS's landmarks: the start at 0, towns and landmarks along the road (rivers are forded, the pass is a chase), a music track
	// where each region starts (944, 1674, 3118, 4580: the regions of GPS.CheckMusicToPlay and ApocoBackground), Safe Haven at 5700
	static List<Landmark> Landmarks()
	{
		// Builds one Landmark for each table row. iconID and splashID are both the row index, so
		// reordering rows changes both IDs and the Road clip names.
		List<Landmark> list = new List<Landmark>();
		// Columns are name, mile, city, fording, chased and music. Rows are in increasing mile
		// order, and the map above joins consecutive rows as line ends.
		object[,] table = {
			{ "Washington D.C.", 0, true, false, false, true },
			{ "Pittsburgh", 260, true, false, false, false },
			{ "Ohio River", 540, false, true, false, false },
			{ "Columbus", 700, true, false, false, false },
			{ "Indianapolis", 944, true, false, false, true },
			{ "St. Louis", 1250, true, false, false, false },
			{ "Mississippi River", 1420, false, true, false, false },
			{ "Kansas City", 1674, true, false, false, true },
			{ "Wichita", 2150, true, false, false, false },
			{ "Dust Bowl", 2640, false, false, true, false },
			{ "Albuquerque", 3118, true, false, false, true },
			{ "Colorado River", 3600, false, true, false, false },
			{ "Las Vegas", 4100, true, false, false, false },
			{ "Reno", 4580, true, false, false, true },
			{ "Donner Pass", 5150, false, false, true, false },
			{ "Safe Haven", 5700, true, false, false, false },
		};
		// Each cell is unboxed to its exact type. A cell written as 540.0 instead of 540 would
		// throw InvalidCastException at the (int) cast.
		for (int i = 0; i < table.GetLength(0); i++)
			list.Add(new Landmark { Name = (string)table[i, 0], Location = (int)table[i, 1], bCity = (bool)table[i, 2], bFording = (bool)table[i, 3],
				bChased = (bool)table[i, 4], Music = (bool)table[i, 5] ? new AudioClip { name = "Road" + i } : null, iconID = i, splashID = i });
		return list;
	}

	// MapEvents' weights and tables: resources (gains, losses, lost hours, damage, broken parts, bites), sicknesses, weather covering
	// the whole road, and the combat events GPS launches
	static void RoadEvents(MapEvents events)
	{
		// The seven category weights sum to 95, so "nothing" carries 50 of the 95.
		events.EventWeightNothing = 50;
		events.EventWeightResource = 20;
		events.EventWeightSickness = 6;
		events.EventWeightPOI = 5;
		events.EventWeightTombstone = 4;
		events.EventWeightWeather = 6;
		events.EventWeightCombat = 4;
		// Each row is text, resource, amount and weight. The amount is signed, as in Food -10 for
		// spoilage. Damage rows use amount 0 and say what is hit through the named flags.
		events.EventResourceList = new List<EventResource> {
			Res("You find [resource] in an abandoned car.", eResource.Nothing, 1, 6),
			Res("You find [resource] on the side of the road.", eResource.Nothing, 0.5f, 5),
			Res("Bandits raid the car at night. You lose [resource].", eResource.Nothing, -1, 3),
			Res("A gas can fell off the car and spilled.", eResource.Fuel, -1, 2),
			Res("A fuel can went missing.", eResource.Fuel, -1, 1),
			Res("You scare off a bandit siphoning your gas tank.", eResource.Fuel, -1, 1),
			Res("You discover one of your gas tanks is filled with water.", eResource.Fuel, -1, 1),
			Res("Some of your food has spoiled.", eResource.Food, -10, 2),
			Res("Heavy rubble has rendered your car stuck.", eResource.Time, -1, 2),
			Res("You spend some time cleaning zombie guts out of the car.", eResource.Time, -1, 2),
			Res("Broken down cars block the road. Navigating the debris takes an hour.", eResource.Time, -1, 2),
			Res("A military blockade impedes your progress for an hour.", eResource.Time, -1, 1),
			Res("You get lost on a back country road for an hour.", eResource.Time, -1, 1),
			Res("[Player] was holding the map upside down. You go an hour out of the way.", eResource.Time, -1, 1),
			Res("You took a wrong turn.", eResource.Time, -1, 1),
			Res("You aren't sure which way to go. You lose an hour bickering with [Player].", eResource.Time, -1, 1),
			Res("A tire blew out.", eResource.Tire, -1, 2),
			Res("The battery died.", eResource.Battery, -1, 1),
			Res("The muffler fell off.", eResource.Muffler, -1, 1),
			Res("The car hits a deep pothole.", eResource.Time, 0, 2, damage: 10, car: true),
			Res("[Player] has a broken arm.", eResource.Time, 0, 2, damage: 20),
			Res("[Player] has a broken leg.", eResource.Time, 0, 1, damage: 25),
			Res("A zombie smashes through the window. Everyone is cut by the glass.", eResource.Time, 0, 1, damage: 10, all: true),
			Res("[Player] was bitten by a zombie.", eResource.Time, 0, 2, damage: 10, infect: true),
			Res("[Player] walks off to take a piss and comes back with a bite wound.", eResource.Time, 0, 1, damage: 10, notP1: true, infect: true),
		};
		// The expansion events are kept in their own list and contain only the car upgrade find.
		events.ExpansionEventResourceList = new List<EventResource> {
			Res("You find a car upgrade in an abandoned garage.", eResource.Time, 0, 2, upgrade: true),
		};
		events.EventSicknessList = new List<EventSickness> {
			new EventSickness { Name = "dysentery", InfectName = "a fever", Weight = 3, Length = 6 },
			new EventSickness { Name = "the flu", InfectName = "a high fever", Weight = 2, Length = 5 },
			new EventSickness { Name = "exhaustion", Weight = 2, Length = 3 },
			new EventSickness { Name = "food poisoning", Weight = 1, Length = 4 },
		};
		// PossibleLocations are mile ranges written as (from, to). Rain covers 0 to 5700, the
		// whole road. The other ranges end on landmark miles, for example fog on 0 to 3118 and
		// 4580 to 5700.
		events.EventWeatherList = new List<EventWeather> {
			new EventWeather { Text = "It starts raining heavily.", WeatherCondition = eWeather.Rain, Weight = 4, Length = 4, PossibleLocations = new[] { new Vector2(0, 5700) } },
			new EventWeather { Text = "A heavy fog rolls in.", WeatherCondition = eWeather.Fog, Weight = 3, Length = 3, PossibleLocations = new[] { new Vector2(0, 3118), new Vector2(4580, 5700) } },
			new EventWeather { Text = "A sandstorm kicks up.", WeatherCondition = eWeather.Sand, Weight = 2, Length = 3, PossibleLocations = new[] { new Vector2(2150, 4580) } },
			new EventWeather { Text = "You get caught in a blizzard. The cold will tax your health.", WeatherCondition = eWeather.Blizzard, Weight = 2, Length = 4, PossibleLocations = new[] { new Vector2(4580, 5700) } },
			new EventWeather { Text = "A heat wave hits.", WeatherCondition = eWeather.Heat, Weight = 1, Length = 4, PossibleLocations = new[] { new Vector2(1674, 4580) } },
		};
		// Combat holds the string name of the combat to launch: Turret, Hostage or Deer.
		events.EventCombatList = new List<EventCombat> {
			new EventCombat { Text = "A horde of zombies swarms the car! [Player] climbs up to fight them off.", Combat = "Turret" },
			new EventCombat { Text = "Bandits stop the car and take [Player] hostage!", Combat = "Hostage" },
			new EventCombat { Text = "A giant zombie deer charges the car!", Combat = "Deer" },
		};
	}

	/// <summary>
	/// MinMax is (amount, amount), so every event built here has a fixed amount. Every entry is an
	/// eEvent.Resource, including the damage, bite and upgrade rows.
	/// </summary>
	static EventResource Res(string text, eResource resource, float amount, float weight, int damage = 0, bool car = false, bool all = false,
		bool notP1 = false, bool infect = false, bool upgrade = false)
	{
		return new EventResource { Text = text, EventKind = eEvent.Resource, Resource = resource, MinMax = new Vector2(amount, amount), Weight = weight,
			Damage = damage, TargetCar = car, TargetAll = all, NotP1 = notP1, Infect = infect, CarUpgrade = upgrade };
	}
}
