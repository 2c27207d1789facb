// The CarPartSelect scene: a car part found on the road for a slot already taken; CarUpgradeChoice shows the new part beside the
// fitted one, and its buttons take the new part (NewPart) or keep the old one (OldPart), both going back to the road.
using UnityEngine;

public static partial class Levels
{
	static partial void CarPartSelect()
	{
		Make.Camera();
		NeedCore();
		GameObject root = Make.Obj("CarPartSelect");
		Make.Text("Title", root, "You found a car part, but that slot is taken.");
		Make.Text("NewLabel", root, "New part");
		Make.Text("OldLabel", root, "Current part");
		GameObject sheet = Make.Prefab("CarUpSpriteSheet");
		sheet.AddComponent<PackedSprite>();
		CarUpgradeChoice choice = root.AddComponent<CarUpgradeChoice>();
		choice.carUpSpriteSheet = sheet;
		choice.newName = Make.Text("NewName", root);
		choice.newDesc = Make.Text("NewDesc", root);
		choice.oldName = Make.Text("OldName", root);
		choice.oldDesc = Make.Text("OldDesc", root);
		choice.newIconPos = new Vector3(-100, 0, 0);
		choice.oldIconPos = new Vector3(100, 0, 0);
		Make.Button("NewPart", root, "Take the new part", choice, "NewPart");
		Make.Button("OldPart", root, "Keep the current part", choice, "OldPart");
	}
}
