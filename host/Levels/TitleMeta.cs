// The Title scene's other menus: the endless loadout, the expansion panel and store popup, and the Extras menu with the journal,
// the achievements, the skull bounties, the high scores and the expansion store. Panels brought in by a button join the panel manager.
using System.Collections.Generic;
using UnityEngine;

public static partial class Levels
{
	/// <summary>
	/// Builds the store popup, the expansion and loadout panels (stored in title's fields for Title
	/// to register), and the Extras menu with its sub-panels. Every panel opened by a button, plus
	/// the journal page, goes into a local list through Panel. The last step replaces
	/// manager.panels with that list.
	/// </summary>
	static partial void TitleMeta(BetterPanelManager manager, TitlePanel title)
	{
		GameObject root = manager.gameObject;
		List<QuavivoPanel> panels = new List<QuavivoPanel>();

		GameObject store = Make.Obj("StorePopup", root);
		Make.Text("Text", store, "Contacting the store...");
		// StorePopupPrompt is added to the popup itself and passed at once as the target of
		// Cancel.
		Make.Button("Cancel", store, "Cancel", store.AddComponent<StorePopupPrompt>(), "Cancel");
		// Starts hidden; title.storePopup and, later, extras.storePopup refer to this same object.
		store.SetActive(false);
		title.storePopup = store;

		title.expansionPanel = Make.Obj("ExpansionPanel", root);
		Make.Text("Text", title.expansionPanel, "Endless mode is an expansion.");
		Make.Button("Buy", title.expansionPanel, "Get Expansion", title, "BuyExpansion");
		// Back invokes BringIn0 on the manager rather than on the panel.
		Make.Button("Back", title.expansionPanel, "Back", manager, "BringIn0");

		title.loadoutPanel = Make.Obj("LoadoutPanel", root);
		LoadoutPanel loadout = title.loadoutPanel.AddComponent<LoadoutPanel>();
		Make.Text("Title", title.loadoutPanel, "Endless modifiers");
		// One toggle per entry of EndlessModifiers.Instance.List, so that instance must already
		// exist when this scene is built. An empty list leaves only the Start button.
		loadout.toggles = new UIStateToggleBtn[EndlessModifiers.Instance.List.Length];
		for (int i = 0; i < loadout.toggles.Length; i++)
			loadout.toggles[i] = Make.Button<UIStateToggleBtn>("Modifier" + i, title.loadoutPanel, "", loadout, "Toggle");
		Make.Button("Go", title.loadoutPanel, "Start", loadout, "Go");

		GameObject extrasObj = Make.Obj("Extras", root);
		Extras extras = extrasObj.AddComponent<Extras>();
		extras.panelManager = manager;
		extras.titlePanel = title.gameObject;
		extras.storePopup = store;
		// The Extras button is placed among the title's Buttons, not inside extrasObj. It becomes
		// the button registered for the Extras panel.
		QuavivoPanel extrasPanel = Panel(panels, extrasObj, Make.Button("Extras", title.Buttons, "Extras", null, null));
		// These three buttons call nothing themselves. Each is passed to Panel below as the button
		// of its panel.
		UIButton journalButton = Make.Button("Journal", extrasObj, "Journal", null, null);
		UIButton achievementsButton = Make.Button("Achievements", extrasObj, "Achievements", null, null);
		UIButton skullsButton = Make.Button("Skulls", extrasObj, "Skull Bounties", null, null);
		// High Scores calls Extras.HighScores directly because the high-score screen is not a
		// manager panel.
		Make.Button("HighScores", extrasObj, "High Scores", extras, "HighScores");
		Make.Button("GetExpansion", extrasObj, "Get Expansion", title, "BuyExpansion");
		Make.Button("Back", extrasObj, "Back", manager, "BringIn0");

		// journal: a button a page (Journal.Button0..6: its seven pages), each shown on the info panel
		GameObject journalObj = Make.Obj("Journal", root);
		Journal journal = journalObj.AddComponent<Journal>();
		journal.panelManager = manager;
		journal.infoPanel = Make.Obj("JournalPage", root);
		journal.infoText = Make.Text("Text", journal.infoPanel);
		// Page i gets button "Button" + i, so Button0 is Fuel and Button6 is Scrap.
		// journal.buttons[2], for example, is labelled Medkits.
		string[] pages = { "Fuel", "Food", "Medkits", "Ammo", "Money", "Car Parts", "Scrap" };
		journal.buttons = new UIButton[pages.Length];
		for (int i = 0; i < pages.Length; i++)
			journal.buttons[i] = Make.Button("Button" + i, journalObj, pages[i], null, null);
		QuavivoPanel journalPanel = Panel(panels, journalObj, journalButton);
		// The journal page is registered with a null button, so no button of its own brings it in.
		Panel(panels, journal.infoPanel, null);
		// This Back sits on the journal panel but is put into extrasPanel's optionalButtons below.
		// Likewise, the journal page's Back is put into journalPanel's. Each panel's
		// optionalButtons hold the Back buttons found on the panels it leads to.
		UIButton journalBack = Make.Button("Back", journalObj, "Back", null, null);
		journalPanel.optionalButtons = new UIButton[] { Make.Button("Back", journal.infoPanel, "Back", null, null) };

		GameObject achievementsObj = Make.Obj("Achievements", root);
		AchievementPanel achievements = achievementsObj.AddComponent<AchievementPanel>();
		achievements.chevyHolder = Make.Obj("Chevys", achievementsObj);
		achievements.earned = Make.Text("Earned", achievementsObj);
		// The ChevySprite prefab gets a PackedSprite, and chevyButton.sprite below points at this
		// same object.
		achievements.chevySprites = Make.Prefab("ChevySprite");
		achievements.chevySprites.AddComponent<PackedSprite>();
		GameObject chevy = Make.Prefab("ChevyButton");
		ChevyButton chevyButton = chevy.AddComponent<ChevyButton>();
		// The button is wired by hand instead of through Make.Button. A press on the ChevyButton
		// prefab invokes CreatePopup on the ChevyButton of the same object.
		UIButton chevyPress = chevy.AddComponent<UIButton>();
		chevyPress.scriptWithMethodToInvoke = chevyButton;
		chevyPress.methodToInvoke = "CreatePopup";
		chevyButton.frame = Make.Obj("EarnedFrame", chevy);
		chevyButton.sprite = achievements.chevySprites;
		chevyButton.popup = Make.Prefab("AchievementMenuPopup");
		AchievementMenuPopup menuPopup = chevyButton.popup.AddComponent<AchievementMenuPopup>();
		menuPopup.achievementName = Make.Text("Name", chevyButton.popup);
		menuPopup.description = Make.Text("Description", chevyButton.popup);
		menuPopup.author = Make.Text("Author", chevyButton.popup);
		// The popup's EarnedFrame holds a fixed "Earned" text, and the popup closes through its
		// own Close method.
		menuPopup.frame = Make.Obj("EarnedFrame", chevyButton.popup);
		Make.Text("Earned", menuPopup.frame, "Earned");
		Make.Button("Close", chevyButton.popup, "Close", menuPopup, "Close");
		achievements.buttonChevy = chevy;
		Panel(panels, achievementsObj, achievementsButton);
		// This replaces the empty optionalButtons that Panel gave extrasPanel: the journal's Back
		// and the achievements' Back.
		extrasPanel.optionalButtons = new UIButton[] { journalBack, Make.Button("Back", achievementsObj, "Back", null, null) };

		// skull bounties: the five active skulls, their description and progress
		Panel(panels, Make.Skulls("Skulls", root, manager, extrasObj), skullsButton);

		// high scores: outside the panel manager, which GameManager.OpenHighScores hides while they show
		GameObject scoresObj = Make.Obj("HighScore");
		// Made with no parent, so the high-score object is not under the manager's root.
		HighScore scores = scoresObj.AddComponent<HighScore>();
		Make.Text("Title", scoresObj, "High Scores");
		scores.nameTexts = new SpriteText[10];
		scores.scoreTexts = new SpriteText[10];
		scores.endlessNameTexts = new SpriteText[10];
		scores.endlessScoreTexts = new SpriteText[10];
		// Pass t = 0 builds the "General" table into nameTexts and scoreTexts. Pass t = 1 builds
		// "Endless" into the endless arrays. Each pass fills ten rows, Name1..Name10 and
		// Score1..Score10.
		for (int t = 0; t < 2; t++)
		{
			GameObject table = Make.Obj(t == 0 ? "General" : "Endless", scoresObj);
			// The heading shows the table object's own name, "General" or "Endless".
			Make.Text("Heading", table, table.name);
			for (int i = 0; i < 10; i++)
			{
				(t == 0 ? scores.nameTexts : scores.endlessNameTexts)[i] = Make.Text("Name" + (i + 1), table);
				(t == 0 ? scores.scoreTexts : scores.endlessScoreTexts)[i] = Make.Text("Score" + (i + 1), table);
			}
		}
		Make.Button("Back", scoresObj, "Back", scores, "Back");

		// Holds five entries in the order they were added: extras, journal, journal page,
		// achievements, skulls.
		manager.panels = panels.ToArray();
	}

	/// <summary>
	/// Builds an entry with the given button (null is accepted, as for the journal page) and an
	/// empty optionalButtons array, adds it to the list and returns it for further setup.
	/// </summary>
	static QuavivoPanel Panel(List<QuavivoPanel> panels, GameObject panel, UIButton button)
	{
		QuavivoPanel p = new QuavivoPanel { panel = panel, button = button, optionalButtons = new UIButton[0] };
		panels.Add(p);
		return p;
	}
}
