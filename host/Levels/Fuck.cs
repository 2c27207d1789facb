// The "Fuck" scene, a driving game started only from the start program (-- Fuck): a car (CarControls, FloorDetect, upsideDown) on one
// long ground from DC (x = 0) west to the safe haven (x = -19900) and back, 20 zones of 1000 units (FuckStats.environment1..20: their
// locations, ruins and the water at both ends) switched by FuckLoadZone triggers, zombies (FuckSpawner, FuckZombie, ZombieTrigger) spawned
// ahead of the camera, the party and food HUD (FuckStats), keys or the left/right half of the screen (LeftFuckButton, RightFuckButton ->
// ControlButtons) to drive, and Retry / Quit (FuckingQuit).
using System.Collections.Generic;
using UnityEngine;

public static partial class Levels
{
	static partial void Fuck()
	{
		Camera camera = Make.Camera();
		GameObject root = Make.Obj("Fuck");
		FuckingQuit quit = root.AddComponent<FuckingQuit>();
		Make.Fill(Make.Add<DefaultMusic>("Music", root));
		// The ground's centre is at x = -10000 with width 21400, so it spans x = 700 to -20700,
		// and its top is at y = -50 + 100 / 2 = 0.
		FuckSolid("Ground", root, new Vector3(-10000, -50, 0), new Vector3(21400, 100, 1));

		GameObject explosion = Make.Prefab("Explosion");
		CarControls car = Make.Add<CarControls>("Car", root);
		// The car's box is 5 high, so centred at y = 2.5 its bottom rests on the ground's top at y
		// = 0; x = -20 is where the DC location is placed below.
		car.transform.position = new Vector3(-20, 2.5f, 0);
		FuckBody(car.gameObject, new Vector3(12, 5, 1));
		car.gameObject.AddComponent<PackedSprite>();
		car.moveForce = 30;
		car.torque = 0.05f;
		car.maxVelocity = 40;
		car.audioSource = Make.Add<AudioSource>("Engine", car.gameObject);
		car.soundSource = Make.Add<AudioSource>("Crash", car.gameObject);
		// The car is centred at y = 2.5, so this trigger spans world y -0.75 to 0.75 and straddles
		// the ground's top while the car stands on its wheels.
		car.floorDetect = FuckTrigger<FloorDetect>("FloorDetect", car.gameObject, new Vector3(0, -2.5f, 0), new Vector3(10, 1.5f, 1));
		// The roof trigger is wider and taller than the 12x5 body and reaches 3 units above the
		// body's top. It reads car.rigidbody, so it must come after FuckBody has added the
		// Rigidbody.
		upsideDown roof = FuckTrigger<upsideDown>("Roof", car.gameObject, new Vector3(0, 2, 0), new Vector3(14, 6, 1));
		roof.rb = car.rigidbody;
		Make.Fill(roof);
		Make.Fill(car);

		ControlButtons controls = Make.Add<ControlButtons>("Controls", root);
		controls.car = car.gameObject;
		Make.Add<LeftFuckButton>("LeftHalf", root).controlButtons = controls;
		Make.Add<RightFuckButton>("RightHalf", root).controlButtons = controls;

		GameObject zombie = Make.Prefab("Zombie");
		FuckZombie walker = zombie.AddComponent<FuckZombie>();
		walker.moveForce = 20;
		walker.torque = 1;
		walker.maxVelocity = 12;
		zombie.AddComponent<PackedSprite>();
		FuckBody(zombie, new Vector3(4, 8, 1));
		// This trigger is one unit wider and taller than the zombie's 4x8 solid box.
		ZombieTrigger hit = FuckTrigger<ZombieTrigger>("Hit", zombie, Vector3.zero, new Vector3(5, 9, 1));
		hit.parent = zombie;
		hit.explode = explosion;
		FuckSpawner spawner = Make.Add<FuckSpawner>("Spawner", root);
		spawner.zombie = zombie;
		// Both spawn areas are children of the camera, so they travel with it: 400 units to the
		// west for the outbound drive, and 400 to the east for the drive back.
		spawner.spawnArea = FuckTrigger<BoxCollider>("SpawnArea", camera.gameObject, new Vector3(-400, 40, 0), new Vector3(100, 20, 1));
		spawner.spawnAreaReverse = FuckTrigger<BoxCollider>("SpawnAreaReverse", camera.gameObject, new Vector3(400, 40, 0), new Vector3(100, 20, 1));
		spawner.maxZombies = 6;
		spawner.spawnDelay = 2;

		FuckStats stats = Make.Add<FuckStats>("FuckStats", root);
		GameObject hud = Make.Obj("HUD", root);
		// The member arrays and the loop use a fixed count of 5 that must match the number of
		// names.
		string[] names = { "Ann", "Bob", "Cal", "Dee", "Eve" };
		stats.dudeNames = names;
		stats.dudeHealth = new int[5];
		stats.dudeIcons = new PackedSprite[5];
		stats.dudeHealthBars = new PackedSprite[5];
		stats.dudeText = new SpriteText[5];
		for (int n = 0; n < 5; n++)
		{
			stats.dudeHealth[n] = 100;
			stats.dudeIcons[n] = Make.Add<PackedSprite>("Dude" + (n + 1), hud);
			Make.Text("Name", stats.dudeIcons[n].gameObject, names[n]);
			stats.dudeHealthBars[n] = Make.Add<PackedSprite>("Health", stats.dudeIcons[n].gameObject);
			stats.dudeText[n] = Make.Text("Status", stats.dudeIcons[n].gameObject);
		}
		stats.eventText = Make.Text("Event", hud);
		stats.foodText = Make.Text("Food", hud);
		stats.food = 300;
		stats.drainFoodRate = 1;
		stats.titleText = Make.Text("Title", hud, "Drive west to the safe haven.").gameObject;
		stats.safeHavenMessage = Make.Text("SafeHaven", hud, "You made it to the safe haven! Now drive back to DC.").gameObject;
		stats.safeHavenMessage.SetActive(false);
		stats.winText = Make.Text("Win", hud, "You made it back to DC. You win!").gameObject;
		stats.winText.SetActive(false);
		stats.retryButton = Make.Button("Retry", hud, "Retry", quit, "Retry").gameObject;
		Make.Button("Quit", hud, "Quit", quit, "Quit");
		stats.explode = explosion;

		// the trail: DC and water east of it in zone 0, then towns, other stops and ruins, the safe haven and water at the west end in zone 19
		List<FuckLocation> locations = new List<FuckLocation>();
		GameObject trail = Make.Obj("Trail", root);
		// GetField returns null for a missing name, so the 20 here must match the fields
		// environment1 to environment20, or SetValue throws.
		for (int z = 0; z < 20; z++)
		{
			GameObject zone = Make.Obj("Zone" + z, trail);
			typeof(FuckStats).GetField("environment" + (z + 1)).SetValue(stats, new GameObject[] { zone });
			// Zone 0 gets no load trigger. Each other zone's trigger sits on its east edge, e.g.
			// zone 3's at x = -3000.
			if (z > 0)
				FuckTrigger<FuckLoadZone>("LoadZone" + z, trail, new Vector3(-1000 * z, 0, 0), new Vector3(4, 400, 1)).zone = z;
			FuckLocation place = null;
			// Zones 0 and 19 are tested first, so 19 (19 % 5 == 4) becomes the safe haven, not a
			// town. Towns land in zones 4, 9 and 14, stops in 2, 7, 12 and 17, and ruins in 3, 8,
			// 13 and 18. Zone 9's town sits at x = -9500, the middle of the zone.
			if (z == 0)
			{
				place = FuckPlace("DC", zone, -20);
				place.bDC = place.bCity = true;
				FuckTrigger<FuckWater>("Water", zone, new Vector3(250, 0, 0), new Vector3(300, 40, 1));
			}
			else if (z == 19)
			{
				place = FuckPlace("SafeHaven", zone, -19900);
				place.bSafeHaven = true;
				FuckTrigger<FuckWater>("Water", zone, new Vector3(-20250, 0, 0), new Vector3(300, 40, 1));
			}
			else if (z % 5 == 4)
			{
				place = FuckPlace("Town", zone, -1000 * z - 500);
				place.bCity = true;
			}
			else if (z % 5 == 2)
				place = FuckPlace("Stop", zone, -1000 * z - 500);
			else if (z % 5 == 3)
				FuckTrigger<FuckRuins>("Ruins", zone, new Vector3(-1000 * z - 500, 10, 0), new Vector3(40, 20, 1));
			// Only placed locations are collected, not ruins, so the array runs east to west from
			// DC to the safe haven.
			if (place != null)
				locations.Add(place);
		}
		stats.fuckLocations = locations.ToArray();
		Make.Fill(stats);
	}

	static FuckLocation FuckPlace(string name, GameObject zone, float x)
	{
		return FuckTrigger<FuckLocation>(name, zone, new Vector3(x, 20, 0), new Vector3(40, 60, 1));
	}

	/// <summary>
	/// When T is BoxCollider itself, Make.Add already returns a collider, and GetComponent finds
	/// it, so the object keeps a single box.
	/// </summary>
	static T FuckTrigger<T>(string name, GameObject parent, Vector3 localPosition, Vector3 size) where T : Component
	{
		T c = Make.Add<T>(name, parent);
		c.transform.localPosition = localPosition;
		BoxCollider box = c.GetComponent<BoxCollider>();
		if (box == null)
			box = c.gameObject.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = true;
		return c;
	}

	/// <summary>
	/// Unlike FuckTrigger, this sets the world position and leaves the box solid.
	/// </summary>
	static void FuckSolid(string name, GameObject parent, Vector3 position, Vector3 size)
	{
		BoxCollider box = Make.Add<BoxCollider>(name, parent);
		box.transform.position = position;
		box.size = size;
	}

	// a body under gravity with its solid box
	static void FuckBody(GameObject go, Vector3 size)
	{
		go.AddComponent<Rigidbody>().useGravity = true;
		go.AddComponent<BoxCollider>().size = size;
	}
}
