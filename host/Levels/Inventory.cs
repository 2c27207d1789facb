// The Inventory scene (starting supplies): "ResourceManager" with the hours left, one "ResourceBar"-tagged bar a resource with +/- buttons, and OK (InvOkay).
using UnityEngine;

public static partial class Levels
{
	static partial void Inventory()
	{
		Make.Camera();
		ResourceManager manager = Make.Add<ResourceManager>("ResourceManager");
		Make.Text("HoursLabel", manager.gameObject, "Hours left");
		manager._currentHoursText = Make.Text("Hours", manager.gameObject);

		GameObject bars = Make.Obj("Bars");
		// types and scales are parallel arrays read by the same index. Food pairs with 20 and Fuel
		// with 1. A resource added to types without a matching scale throws IndexOutOfRange at
		// scales[i].
		eResource[] types = { eResource.Fuel, eResource.Food, eResource.Medkit, eResource.Muffler, eResource.Battery, eResource.Tire, eResource.Ammo, eResource.Money };
		int[] scales = { 1, 20, 1, 1, 1, 1, 20, 20 };
		for (int i = 0; i < types.Length; i++)
		{
			ResourceBar bar = Make.Add<ResourceBar>(types[i].ToString(), bars);
			// Unity throws when a tag is assigned that is not defined in the project's tag list,
			// so "ResourceBar" must exist there.
			bar.gameObject.tag = "ResourceBar";
			bar._resourceManager = manager;
			bar._resourceType = types[i];
			bar.numScale = scales[i];
			Make.Text("Name", bar.gameObject, types[i].ToString());
			bar._numText = Make.Text("Number", bar.gameObject, "0");
			bar._bar = Make.Button<UIProgressBar>("Bar", bar.gameObject, "", null, null);
			bar._plus = Make.Button("Plus", bar.gameObject, "+", bar, "Add").gameObject;
			bar._minus = Make.Button("Minus", bar.gameObject, "-", bar, "Subtract").gameObject;
		}

		GameObject ok = Make.Obj("OK");
		InvOkay okay = ok.AddComponent<InvOkay>();
		// OK is built by hand rather than with Make.Button, so the UIButton shares its object with
		// InvOkay and only the label is a child.
		UIButton button = ok.AddComponent<UIButton>();
		button.spriteText = Make.Text("OKLabel", ok, "OK");
		button.scriptWithMethodToInvoke = okay;
		button.methodToInvoke = "InitTransition";
		okay._resourceManager = manager;
	}
}
