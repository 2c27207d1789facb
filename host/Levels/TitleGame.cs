// The Title scene's new-game panels: party naming with the difficulty and tutorial choice (nextPanel) and the tutorial's four panels.
using UnityEngine;

public static partial class Levels
{
	/// <summary>
	/// Builds the party-naming panel and the four tutorial panels and stores them in title's
	/// fields. Because of this, Title's `??` defaults keep them instead of making empty objects.
	/// </summary>
	static partial void TitleGame(BetterPanelManager manager, TitlePanel title)
	{
		GameObject root = manager.gameObject;
		GameObject naming = Make.Obj("NamePanel", root);
		NamePanel names = naming.AddComponent<NamePanel>();
		Make.Text("Title", naming, "Name your party");
		Make.Text("TapToType", naming).gameObject.AddComponent<TapClickType>();
		names.names = new UITextField[5];
		for (int i = 0; i < 5; i++)
			names.names[i] = Make.Button<UITextField>("Name" + (i + 1), naming, "", null, null);
		foreach (string difficulty in new[] { "Easy", "Medium", "Hard", "Harder" })
			Make.Button(difficulty, naming, difficulty, names, difficulty);
		Make.Button("Tutorial", naming, "Play Tutorial", names, "Tutorial");
		Make.Button("SkipTutorial", naming, "Skip Tutorial", names, "SkipTutorial");
		title.nextPanel = naming;

		// A single TutorialPanel on the manager's root object serves as the target for both panel
		// 1 and panel 4.
		TutorialPanel tutorial = root.AddComponent<TutorialPanel>();
		// Panels 1 and 4 call a method on the tutorial script with no level. Panels 2 and 3 pass a
		// null target and a level name, so their button only carries a LevelChange.
		title.tutorialPanel1 = TutorialStep("TutorialPanel1", root, "You made it out of the city. Fight your way to the ferry.", tutorial, "Ferry", null);
		title.tutorialPanel2 = TutorialStep("TutorialPanel2", root, "Across the river, Clements drives. Keep your party alive on the road.", null, null, "Road");
		title.tutorialPanel3 = TutorialStep("TutorialPanel3", root, "Gather supplies before you set out.", null, null, "Inventory");
		title.tutorialPanel4 = TutorialStep("TutorialPanel4", root, "Clements was bitten. You know what must be done.", tutorial, "PutDown", null);
	}

	// a tutorial panel: its text and one button, calling the tutorial script or changing the level (LevelChange)
	static GameObject TutorialStep(string name, GameObject root, string text, TutorialPanel target, string method, string level)
	{
		GameObject panel = Make.Obj(name, root);
		Make.Text("Text", panel, text);
		UIButton button = Make.Button("Next", panel, "Continue", target, method);
		// LevelChange is added only for a non-null level, with LevelToLoad set to that name.
		if (level != null)
			button.gameObject.AddComponent<LevelChange>().LevelToLoad = level;
		return panel;
	}
}
