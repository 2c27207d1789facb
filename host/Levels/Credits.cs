// The Credits scene: Credits (names walk across the road as CreditsZombie clones of one prefab; the car, moved up and down by W/S or the
// arrows, or by the mouse through the Road button when the controls are "Mouse Only", runs them over for the kill counter), the title of
// each list, the Skip button (shown from "Special Thanks" on), Fast Forward and the scrolling background and road. Ends on Title.
using UnityEngine;

public static partial class Levels
{
	static partial void Credits()
	{
		Make.Camera();
		NeedCore();
		GameObject root = Make.Obj("Credits");
		Credits credits = root.AddComponent<Credits>();
		credits.creditTitle = Make.Text("CreditTitle", root);
		credits.creditTitle.transform.position = new Vector3(0, 250, 0);
		credits.killObject = Make.Obj("Kills", root);
		Make.Text("Label", credits.killObject, "Zombies killed:");
		credits.countText = Make.Text("Count", credits.killObject, "0");
		credits.skipButton = Make.Button("Skip", root, "Skip", credits, "Skip");
		credits.skipButton.gameObject.SetActive(false);
		credits.ffButton = Make.Button<UIStateToggleBtn>("FastForward", root, "Fast Forward", credits, "FastForward");
		Make.Button("Road", root, "", credits, "Move");
		credits.bg = CreditsScroll("Background", root, 100);
		credits.road = CreditsScroll("RoadStrip", root, 400);

		credits.car = Make.Add<PackedSprite>("Car", root);
		credits.car.transform.localPosition = new Vector3(250, 0, 0);
		BoxCollider carBox = credits.car.gameObject.AddComponent<BoxCollider>();
		carBox.size = new Vector3(120, 40, 1);
		carBox.isTrigger = true;

		GameObject zombie = Make.Prefab("CreditsZombie");
		CreditsZombie walker = zombie.AddComponent<CreditsZombie>();
		walker.spriteText = zombie.AddComponent<SpriteText>();
		walker.textCollider = zombie.AddComponent<BoxCollider>();
		walker.sprite = zombie.AddComponent<PackedSprite>();
		zombie.AddComponent<AudioSource>().clip = new AudioClip();
		credits.creditsZombie = zombie;
		Make.Fill(credits);
	}

	static ScrollingBackground CreditsScroll(string name, GameObject parent, float speed)
	{
		ScrollingBackground scroll = Make.Add<ScrollingBackground>(name, parent);
		scroll.bAutoScroll = true;
		scroll.speed = speed;
		scroll.spritePrefab = Make.Prefab(name + "Tile");
		scroll.spritePrefab.AddComponent<PackedSprite>().width = 256;
		return scroll;
	}
}
