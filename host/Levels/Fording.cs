// The Fording scene: the horde (FordingState), its panel manager with the choice panel (FordingPanel, FordingText), the mercenaries'
// offer (MercPanel) and the crossing (DrivingPanel, which decides the outcome when it opens, so it stays inactive until chosen),
// and the popup prefab whose Okay (FordPopup) returns to the road.
using UnityEngine;

public static partial class Levels
{
	/// <summary>
	/// The choice, mercenary and driving panels are all children of the one manager. They are
	/// listed in that same order in manager.panels, so panels[0], [1] and [2] below mean choice,
	/// MercPanel and DrivingPanel.
	/// </summary>
	static partial void Fording()
	{
		Make.Camera();
		NeedCore();
		GameObject root = Make.Obj("Fording");
		FordingState state = Make.Add<FordingState>("FordingState", root);
		BetterPanelManager manager = Make.Add<BetterPanelManager>("FordingPanelManager", root);

		GameObject choice = Make.Obj("FordingPanel", manager.gameObject);
		FordingText intro = Make.Add<FordingText>("Intro", choice);
		intro.fordingState = state;
		intro.text = intro.gameObject.AddComponent<SpriteText>();
		FordingPanel panel = choice.AddComponent<FordingPanel>();
		panel.fordingState = state;
		panel.fordingPanelManager = manager;
		Make.Text("SizeLabel", choice, "Horde size:");
		panel.sizeText = Make.Text("Size", choice);
		Make.Text("DispositionLabel", choice, "Disposition:");
		panel.dispositionText = Make.Text("Disposition", choice);
		Make.Button("Wait", choice, "Wait an hour", panel, "Wait");
		panel.sneakText = Make.Button("Sneak", choice, "Sneak through", panel, "Sneak").spriteText;
		panel.fightText = Make.Button("Fight", choice, "Fight through", panel, "Fight").spriteText;
		// This button has no target or method of its own. It does its work only through being set
		// as panels[1].button at the end, which ties it to MercPanel.
		UIButton mercButton = Make.Button("Mercs", choice, "Hire mercenaries", null, null);
		panel.mercButton = mercButton.gameObject;

		GameObject mercObj = Make.Obj("MercPanel", manager.gameObject);
		MercPanel merc = mercObj.AddComponent<MercPanel>();
		merc.fordingState = state;
		merc.fordingPanelManager = manager;
		Make.Text("Offer", mercObj, "A band of mercenaries offers to escort you through the horde for $50. It will take 4 hours.");
		merc.agreeButton = Make.Button("Agree", mercObj, "Agree", merc, "Agree");
		UIButton back = Make.Button("Back", mercObj, "Back", null, null);

		GameObject driving = Make.Obj("DrivingPanel", manager.gameObject);
		// The object is deactivated before DrivingPanel is added. Unity runs no Awake or OnEnable
		// for a component added to an inactive object, so nothing of the crossing runs during the
		// build.
		driving.SetActive(false);
		DrivingPanel drive = driving.AddComponent<DrivingPanel>();
		drive.fordingState = state;
		drive.shift = Make.Obj("Shift", driving);
		drive.carSprite = Make.Add<PackedSprite>("Car", drive.shift);
		drive.mercSprite = Make.Add<PackedSprite>("Mercs", drive.shift);
		// Start and end lie 20 units apart along x, with the car and merc sprites as children of
		// Shift between them.
		drive.startPos = new Vector3(-10, 0, 0);
		drive.endPos = new Vector3(10, 0, 0);
		GameObject popup = Make.Prefab("FordPopup");
		// Fill gives the popup's unset fields placeholders before its Okay button is added, so no
		// placeholder is made for that button.
		FordPopup okay = Make.Fill(popup.AddComponent<FordPopup>());
		Make.Button<BTButton>("Okay", popup, "", okay, "Okay");
		drive.fordPopup = popup;
		// Fill runs after the explicit assignments. It skips non-null object references, so the
		// shift, sprites and popup set above are kept and only fields still unset get
		// placeholders.
		Make.Fill(drive);
		// Both the choice panel and the mercenary panel hold the same inactive driving object.
		panel.drivingPanel = merc.drivingPanel = driving;

		manager.InitialPanel = choice;
		manager.panels = Panels(choice, mercObj, driving);
		// The mercenary panel's Back button has no handler of its own; its only wiring is this
		// optional-button entry of panels[0].
		manager.panels[0].optionalButtons = new UIButton[] { back };
		manager.panels[1].button = mercButton;
	}
}
