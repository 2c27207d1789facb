// The Title scene (after the persistent core, when Restart or a level start left none): the panel manager "TitlePanelManager" with the title panel and its buttons, the new-game popup and the store popup.
using System.Linq;
using UnityEngine;

public static partial class Levels
{
	/// <summary>
	/// Builds the title scene. The order of steps matters: TitleGame and TitleMeta run before the
	/// `??` defaults below, so any panel they assign is kept and only fields still null get a new
	/// empty object of that name. TitleMeta also sets manager.panels, and the last step appends
	/// those entries after the title's own eight.
	/// </summary>
	static void Title()
	{
		Make.Camera();
		NeedCore();
		BetterPanelManager manager = Make.Add<BetterPanelManager>("TitlePanelManager");
		GameObject root = manager.gameObject;

		GameObject titleObj = Make.Obj("3_TitlePanel", root);
		TitlePanel title = titleObj.AddComponent<TitlePanel>();
		title.panelManager = manager;
		GameObject buttons = Make.Obj("Buttons", titleObj);
		title.Buttons = buttons;
		title.ContinueButton = Make.Button("Continue", buttons, "Continue", title, "LoadGame");
		// Continue is created disabled here; title keeps the button in ContinueButton.
		title.ContinueButton.controlIsEnabled = false;
		Make.Button("NewGame", buttons, "New Game", title, "PromptNewGame");
		title.EndlessButton = Make.Button("Endless", buttons, "Endless Mode", title, "PromptNewGameEndless");
		Make.Button("Options", buttons, "Options", title, "Options");
		title.quitButton = Make.Button("Quit", buttons, "Quit", title, "Quit").gameObject;
		// Debug.isDebugBuild is true in the editor and in development builds, so the Debug button
		// exists only there.
		if (Debug.isDebugBuild)
			Make.Button("Debug", buttons, "Debug", title, "DebugButton");

		GameObject popup = Make.Obj("NewGamePopup", root);
		TitlePopup prompt = popup.AddComponent<TitlePopup>();
		prompt.titlePanel = title;
		Make.Text("Text", popup, "Start a new game? Your saved game will be lost.");
		Make.Button("Yes", popup, "Yes", prompt, "Yes");
		Make.Button("No", popup, "No", prompt, "No");
		// The confirmation starts hidden; title reaches it through newGamePopup, and its Yes and
		// No call back into prompt.
		popup.SetActive(false);
		title.newGamePopup = popup;

		TitleGame(manager, title);
		TitleMeta(manager, title);
		// Each of these seven fields ends up non-null, so every object passed to Panels below has
		// a panel GameObject.
		title.nextPanel = title.nextPanel ?? Make.Obj("NextPanel", root);
		title.loadoutPanel = title.loadoutPanel ?? Make.Obj("LoadoutPanel", root);
		title.expansionPanel = title.expansionPanel ?? Make.Obj("ExpansionPanel", root);
		title.tutorialPanel1 = title.tutorialPanel1 ?? Make.Obj("TutorialPanel1", root);
		title.tutorialPanel2 = title.tutorialPanel2 ?? Make.Obj("TutorialPanel2", root);
		title.tutorialPanel3 = title.tutorialPanel3 ?? Make.Obj("TutorialPanel3", root);
		title.tutorialPanel4 = title.tutorialPanel4 ?? Make.Obj("TutorialPanel4", root);
		// Fill is called only after every field of prompt and title has been set above.
		Make.Fill(prompt);
		Make.Fill(title);
		manager.InitialPanel = titleObj;
		// titleObj is put first, at index 0, and the rest keep the order given. With the five
		// entries TitleMeta registers (extras, journal, journal page, achievements, skulls), the
		// array holds 8 + 5 = 13 panels. A null manager.panels adds nothing.
		manager.panels = Panels(titleObj, title.nextPanel, title.loadoutPanel, title.expansionPanel, title.tutorialPanel1, title.tutorialPanel2, title.tutorialPanel3, title.tutorialPanel4).Concat(manager.panels ?? new QuavivoPanel[0]).ToArray();
	}

	// the title's other panels: party naming and tutorial (TitleGame); endless loadout, store, journal, high scores, achievements, skulls (TitleMeta)
	static partial void TitleGame(BetterPanelManager manager, TitlePanel title);
	static partial void TitleMeta(BetterPanelManager manager, TitlePanel title);

	/// <summary>
	/// Wraps each object in its own entry with no button or tab and an empty, non-null
	/// optionalButtons array. An empty argument list gives an empty array.
	/// </summary>
	public static QuavivoPanel[] Panels(params GameObject[] panels)
	{
		QuavivoPanel[] list = new QuavivoPanel[panels.Length];
		for (int i = 0; i < panels.Length; i++)
			list[i] = new QuavivoPanel { panel = panels[i], optionalButtons = new UIButton[0] };
		return list;
	}
}
