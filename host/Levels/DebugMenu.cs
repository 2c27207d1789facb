// The boot scene's debug menu (GameManager.debugDisplay, kept with the core): OTDebug's fields and buttons (resources, party, achievements,
// scenes) and MobileDebug's screen readout. OTDebug hides it in its Awake, so it is made before GameManager; GameManager.OpenDebug (the title's
// Debug button, the pause menu's Website entry in a development build) and the Y key show it, Close (GameManager.CloseDebug) hides it.
using System.Reflection;
using UnityEngine;

public static partial class Levels
{
	static OTDebug DebugMenu(GameObject core)
	{
		GameObject panel = Make.Obj("DebugMenu", core);
		OTDebug debug = panel.AddComponent<OTDebug>();
		debug.debugDisplay = Make.Text("Selected", panel);
		debug.statField = Make.Button<UITextField>("StatField", panel, "", null, null);
		debug.partyField = Make.Button<UITextField>("PartyField", panel, "", null, null);
		foreach (MethodInfo m in typeof(OTDebug).GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			Make.Button(m.Name, panel, m.Name, debug, m.Name);

		GameObject mobile = Make.Obj("MobileDebug", panel);
		mobile.AddComponent<SpriteText>();
		MobileDebug readout = mobile.AddComponent<MobileDebug>();
		readout.textField = Make.Button<UITextField>("MobileField", mobile, "", null, null);
		Make.Button("ActivateText", mobile, "ActivateText", readout, "ActivateText");
		return debug;
	}

	static void DebugMenu(OTDebug debug, GameManager manager)
	{
		debug.GM = manager;
		manager.debugDisplay = debug.gameObject;
		Make.Button("Close", debug.gameObject, "Close", manager, "CloseDebug");
	}
}
