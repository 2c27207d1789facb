// The Combat scene: the start screen with each mode's instructions, the combat object (LevelManager, HUD, and the level with
// the player, the car and each mode's objects), the results screen (FinishCombatScreen), and the prefabs of every enemy,
// pickup and obstacle. Pressing Play on it without the persistent core builds the core and resumes the saved fight.
using System.Collections.Generic;
using UnityEngine;

public static partial class Levels
{
	/// <summary>
	/// Builds the Combat scene in a fixed order: the results panels, the start panels, then an
	/// inactive CombatObject holding the LevelManager, its HUD texts and a Level child with the
	/// player, the car and each mode's pieces. Each panel comes from CombatScene.Screen already
	/// hidden, with one button wired by method name to its FinishCombatScreen or StartScreen.
	/// CombatScene also makes every enemy, pickup, obstacle and projectile prefab and hands them to
	/// the LevelManager. Started without a core, NeedCore builds it and a ResumeSavedFight object
	/// relaunches the saved fight.
	/// </summary>
	static partial void Combat()
	{
		Make.Camera();
		// ResumeSavedFight is made after NeedCore has ended and restarted the build, so its Awake
		// follows the core's SavedGame, which loads the save it reads.
		if (CoreStuff.Instance == null)
		{
			NeedCore();
			Make.Obj("ResumeSavedFight").AddComponent<ResumeSavedFight>();
		}

		FinishCombatScreen finish = Make.Add<FinishCombatScreen>("FinishCombatScreen");
		GameObject f = finish.gameObject;
		// Panels with fixed text drop their label with out _; the three with empty text keep their
		// labels in FinishCombatScreen fields instead.
		finish.loseTutorialScreen = CombatScene.Screen("LoseTutorial", f, "You were overrun. That ends the tutorial.", "Continue", finish, "Finish", out _);
		finish.scavengeWinScreen = CombatScene.Screen("ScavengeWin", f, "", "Continue", finish, "Finish", out finish.scavengeWinText);
		finish.scavengeLoseScreen = CombatScene.Screen("ScavengeLose", f, "", "Continue", finish, "Finish", out finish.scavengeLoseText);
		finish.shootoutWinScreen = CombatScene.Screen("ShootoutWin", f, "The bandits are dead.", "Continue", finish, "Finish", out _);
		finish.shootoutLoseScreen = CombatScene.Screen("ShootoutLose", f, "The bandits shot you down.", "Continue", finish, "Finish", out _);
		finish.defendPositionWinScreen = CombatScene.Screen("DefendWin", f, "You made it through.", "Continue", finish, "Finish", out _);
		finish.defendPositionLoseScreen = CombatScene.Screen("DefendLose", f, "The zombies got through to you.", "Continue", finish, "Finish", out _);
		finish.defendCarLoseScreen = CombatScene.Screen("DefendCarLose", f, "The zombies overran the car.", "Continue", finish, "Finish", out _);
		finish.deerLoseScreen = CombatScene.Screen("DeerLose", f, "The deer wrecked your car.", "Continue", finish, "Finish", out _);
		finish.travelWinScreen = CombatScene.Screen("TravelWin", f, "You made it across.", "Continue", finish, "Finish", out _);
		finish.finaleWinScreen = CombatScene.Screen("FinaleWin", f, "The tank is full. You drive through the gates of Safe Haven.", "Continue", finish, "Finish", out _);
		finish.chaseLoseScreen = CombatScene.Screen("ChaseLose", f, "", "Continue", finish, "Finish", out finish.chaseLoseText);
		// The finish screen goes to Make.Fill only after every panel and label field is set.
		Make.Fill(finish);

		StartScreen start = Make.Add<StartScreen>("StartScreen");
		GameObject s = start.gameObject;
		// Every single-panel instruction screen's button calls ShotgunSelect.
		start.scavengeInstructions = CombatScene.Screen("ScavengeInstructions", s, "Scavenge: walk with the arrow keys (or click where to go), drag and release to shoot. Grab what you can until time runs out.", "Start", start, "ShotgunSelect", out _);
		start.travelInstructions = CombatScene.Screen("TravelInstructions", s, "Travel: get to the far right side alive.", "Start", start, "ShotgunSelect", out _);
		start.shootoutInstructions = CombatScene.Screen("ShootoutInstructions", s, "Shootout: drag to aim, release to fire. A bandit can only be hit while he aims, and so can you.", "Start", start, "ShotgunSelect", out _);
		start.turretInstructions = CombatScene.Screen("TurretInstructions", s, "Turret: don't let the zombies reach the turret.", "Start", start, "ShotgunSelect", out _);
		start.defendInstructions = CombatScene.Screen("DefendInstructions", s, "Defend: don't let the zombies reach the sandbags.", "Start", start, "ShotgunSelect", out _);
		start.deerInstructions = CombatScene.Screen("DeerInstructions", s, "Zombie deer! Steer up and down to dodge them.", "Start", start, "ShotgunSelect", out _);
		// The two-part intros have a Next button calling FinaleIntro or RoadBanditIntro on their
		// first panel; their second panel calls ShotgunSelect like the rest.
		start.firstFinaleScreen = CombatScene.Screen("FinaleIntro1", s, "Safe Haven is in sight, but the car is out of gas.", "Next", start, "FinaleIntro", out _);
		start.secondFinaleScreen = CombatScene.Screen("FinaleIntro2", s, "Carry the gas cans to the car, two at a time. Your party covers you from the car.", "Start", start, "ShotgunSelect", out _);
		start.firstRoadBanditScreen = CombatScene.Screen("RoadBanditIntro1", s, "Bandits are chasing you down the road!", "Next", start, "RoadBanditIntro", out _);
		start.secondRoadBanditScreen = CombatScene.Screen("RoadBanditIntro2", s, "Steer up and down to ram them off the road.", "Start", start, "ShotgunSelect", out _);

		GameObject combat = Make.Obj("CombatObject");
		// StartScreen keeps a reference to the combat object, which this method leaves inactive.
		start.CombatObject = combat;
		LevelManager manager = combat.AddComponent<LevelManager>();
		manager.finishScreen = finish;
		GameObject hud = Make.Obj("HUD", combat);
		manager.ammoText = Make.Text("Ammo", hud);
		manager.carText = Make.Text("Car", hud);
		manager.timeText = Make.Text("Time", hud);
		GameObject level = Make.Obj("Level", combat);
		manager.level = level.transform;
		// Must come before the player, the shootout and the tutorial figure below: it sets
		// CombatScene.projectile and CombatScene.bandit, which they read.
		CombatScene.Prefabs(manager);

		// The player gets a sprite, a 30x50 trigger box, a rigid body and the Player component;
		// its PullBackThreshold is 200, against 900 on the close encounter's modes.
		Player player = CombatScene.Actor<Player>(Make.Obj("Player", level), 30, 50);
		player.WalkSpeed = 150;
		player.BasicBoundingSize = 60;
		player.PullBackThreshold = 200;
		player.ProjectileType = CombatScene.projectile;
		player.dots = Make.Obj("Dots", player.gameObject);
		player.dot = new GameObject[] { Make.Obj("Dot0", player.dots), Make.Obj("Dot1", player.dots), Make.Obj("Dot2", player.dots) };
		manager.player = player;

		PlayerCar car = CombatScene.Actor<PlayerCar>(Make.Obj("PlayerCar", level), 200, 80);
		car.WalkSpeed = 250;
		car.moveButton = Make.Button("MoveButton", car.gameObject, "Move", null, "SetMoveGoal");
		manager.playerCar = car;

		manager.shootout = Make.Add<Shootout>("Shootout", level);
		manager.shootout.playerPos = CombatScene.At("PlayerPos", manager.shootout.gameObject, 150, -100);
		manager.shootout.banditPos = new GameObject[8];
		// Eight bandit spots step 50 right and 70 down: i = 0 gives (560, 250), i = 7 gives 560 +
		// 350 = 910 and 250 - 490 = -240.
		for (int i = 0; i < 8; i++)
			manager.shootout.banditPos[i] = CombatScene.At("BanditPos" + i, manager.shootout.gameObject, 560 + 50 * i, 250 - 70 * i);
		manager.shootout.banditObject = CombatScene.bandit;
		// Starts with no bandits; only the prefab and the spots are given.
		manager.shootout.bandits = new GameObject[0];
		// The shootout's sandbag sits at x 230, between the player spot at 150 and the first
		// bandit spot at 560.
		CombatScene.Part<Sandbag>("Sandbag", manager.shootout.gameObject, 230, -100, 40, 160);

		manager.defendPosition = Make.Add<DefendPosition>("DefendPosition", level);
		manager.defendPosition.playerPos = CombatScene.At("PlayerPos", manager.defendPosition.gameObject, 120, 0);
		// The defence line is one box 640 high, the whole screen height, at x 200, in front of the
		// player spot at 120.
		CombatScene.Part<Sandbag>("Sandbags", manager.defendPosition.gameObject, 200, 0, 40, 640);

		manager.turret = CombatScene.Part<Turret>("Turret", level, 120, 0, 60, 60);

		manager.deerBoss = Make.Add<DeerBoss>("DeerBoss", level);
		manager.deerBoss.playerPos = CombatScene.At("PlayerPos", manager.deerBoss.gameObject, 200, 0);
		manager.deerBoss.herd = Make.Obj("Herd", manager.deerBoss.gameObject);
		// Four deer under Herd, each a PackedSprite with an 8-frame Run loop at 10 frames a
		// second; they get no collider or rigid body.
		for (int i = 0; i < 4; i++)
			CombatScene.Anims(Make.Add<PackedSprite>("Deer" + i, manager.deerBoss.herd), 8, 10, "Run");

		manager.motorcycle = Make.Add<Motorcycle>("Motorcycle", level);
		manager.motorcycle.playerPos = CombatScene.At("PlayerPos", manager.motorcycle.gameObject, 300, 0);

		Collect collect = CombatScene.Part<Collect>("Collect", level, 120, 0, 160, 80);
		// Part gives only a trigger box, so Collect and CollectMotor each get their rigid body
		// afterwards.
		collect.gameObject.AddComponent<Rigidbody>();
		collect.playerPos = CombatScene.At("PlayerPos", collect.gameObject, 150, 0);
		// The five party icons, four shot markers and two fuel icons are fixed-length arrays of
		// child sprites built here.
		collect.partyIcon = new PackedSprite[5];
		for (int i = 0; i < 5; i++)
			collect.partyIcon[i] = Make.Add<PackedSprite>("PartyIcon" + i, collect.gameObject);
		collect.guysInCar = Make.Add<PackedSprite>("GuysInCar", collect.gameObject);
		collect.shotsFired = new PackedSprite[4];
		for (int i = 0; i < 4; i++)
			collect.shotsFired[i] = Make.Add<PackedSprite>("ShotFired" + i, collect.gameObject);
		collect.fuelPickups = new PackedSprite[] { Make.Add<PackedSprite>("FuelIcon0", collect.gameObject), Make.Add<PackedSprite>("FuelIcon1", collect.gameObject) };
		collect.gasText = Make.Text("GasText", collect.gameObject);
		manager.collect = collect;
		manager.collectMotor = CombatScene.Part<CollectMotor>("CollectMotor", level, 120, 80, 60, 40);
		manager.collectMotor.gameObject.AddComponent<Rigidbody>();

		// The travel goal is a 40x640 box, spanning the full screen height.
		manager.travelGoal = CombatScene.Part<TravelGoal>("TravelGoal", level, 0, 0, 40, 640);
		manager.tutorialDude = CombatScene.Actor<TutorialDude>(Make.Obj("TutorialDude", level), 30, 50);
		manager.tutorialDude.WalkSpeed = 150;
		manager.tutorialDude.ProjectileType = CombatScene.projectile;
		manager.tutorialDude.GetComponent<BoxCollider>().size = new Vector3(30, 50, 1);	// his shots start 2 behind him in depth (TutorialDude.FireAtZombie), clear of his box

		// Deactivated last, after every child is built.
		combat.SetActive(false);
	}
}

/// <summary>
/// The static projectile and bandit hold the prefabs of the latest Prefabs call and are null before
/// one.
/// </summary>
static class CombatScene
{
	public static GameObject projectile;
	public static GameObject bandit;

	// a panel of the start or results screen: a text and one button, hidden until the game shows it
	public static GameObject Screen(string name, GameObject parent, string text, string button, MonoBehaviour target, string method, out SpriteText label)
	{
		GameObject screen = Make.Obj(name, parent);
		label = Make.Text("Text", screen, text);
		Make.Button(button, screen, button, target, method);
		screen.SetActive(false);
		return screen;
	}

	public static GameObject At(string name, GameObject parent, float x, float y)
	{
		GameObject go = Make.Obj(name, parent);
		// The position is local, so x and y are relative to the parent: each mode's spots sit
		// relative to that mode's object.
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	public static BoxCollider Box(GameObject go, float w, float h)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		// Every box is a trigger 200 deep, so boxes overlap across a wide range of z; Prefabs cuts
		// the player projectile's depth to 1 afterwards.
		box.isTrigger = true;
		box.size = new Vector3(w, h, 200);
		return box;
	}

	// a still thing of the level with its trigger box
	public static T Part<T>(string name, GameObject parent, float x, float y, float w, float h) where T : Component
	{
		GameObject go = At(name, parent, x, y);
		Box(go, w, h);
		// Returns the component, not the object; callers reach the object through gameObject.
		return go.AddComponent<T>();
	}

	// a moving thing: sprite, trigger box and rigid body
	public static T Actor<T>(GameObject go, float w, float h) where T : Component
	{
		// T goes on last, after the sprite, the box and the rigid body are already on the object.
		go.AddComponent<PackedSprite>();
		Box(go, w, h);
		go.AddComponent<Rigidbody>();
		return go.AddComponent<T>();
	}

	// looping animations with real frame counts, for the sprites whose frames the game polls
	public static void Anims(PackedSprite sprite, int frames, float fps, params string[] names)
	{
		// Appends to the sprite's animations instead of replacing them, so the dog's two calls
		// keep both Move and Pounce; the List constructor throws if sprite.animations is null.
		List<UVAnimation> list = new List<UVAnimation>(sprite.animations);
		foreach (string n in names)
			list.Add(new UVAnimation { name = n, frameCount = frames, framerate = fps, loopCycles = -1 });
		sprite.animations = list.ToArray();
	}

	/// <summary>
	/// A separate child box with ZombieHitbox, larger than the body box: 40x60 against 30x50 for
	/// zombies, 70x70 against 60x60 for the bear.
	/// </summary>
	static GameObject Hitbox(GameObject parent, float w, float h)
	{
		GameObject hitbox = Make.Obj("Hitbox", parent);
		Box(hitbox, w, h);
		hitbox.AddComponent<ZombieHitbox>();
		return hitbox;
	}

	static T MakeZombie<T>(string name, float speed) where T : Zombie
	{
		GameObject go = Make.Prefab(name);
		T zombie = Actor<T>(go, 30, 50);
		zombie.WalkSpeed = speed;
		Hitbox(go, 40, 60);
		return zombie;
	}

	static GameObject Thing<T>(string name, float size) where T : CollidableObject
	{
		GameObject go = Make.Prefab(name);
		go.AddComponent<PackedSprite>();
		Box(go, size, size);
		// The bounding size is two-thirds of the box side: 30 gives 20 for pickups and gas cans,
		// 60 gives 40 for obstacles.
		go.AddComponent<T>().BasicBoundingSize = size * 2 / 3;
		return go;
	}

	static GameObject MakePickup(string name, Pickup.ItemType type, int quantity)
	{
		// Thing returns only the object, so the Pickup component is looked up to set its type and
		// quantity.
		GameObject go = Thing<Pickup>(name, 30);
		go.GetComponent<Pickup>().Type = type;
		go.GetComponent<Pickup>().Quantity = quantity;
		return go;
	}

	static EnvironmentToObstaclePickupEntry Environment(Stats.LocationType type, GameObject[] pickups, params string[] obstacles)
	{
		// The shared pickup array is copied into a new list, so each environment has its own list
		// naming the same four pickup prefabs.
		EnvironmentToObstaclePickupEntry entry = new EnvironmentToObstaclePickupEntry { EnvironmentType = type, ObstacleTypes = new List<GameObject>(), Pickups = new List<GameObject>(pickups) };
		foreach (string o in obstacles)
			entry.ObstacleTypes.Add(Thing<Obstacle>(o, 60));
		return entry;
	}

	public static void Prefabs(LevelManager manager)
	{
		projectile = Make.Prefab("Projectile");
		// The player projectile's box is cut to depth 1 from Box's 200; the enemy projectile below
		// keeps 200.
		Box(projectile, 10, 10).size = new Vector3(10, 10, 1);
		projectile.AddComponent<Projectile>().ProjectileSpeed = 600;

		GameObject enemyProjectile = Make.Prefab("EnemyProjectile");
		Box(enemyProjectile, 10, 10);
		enemyProjectile.AddComponent<EnemyProjectile>().ProjectileSpeed = 400;

		// Walk speeds: plain zombie 50, rotund 35, half 45, dog 120, bear 90, deer 350, road
		// bandit 200.
		manager.zombiePrefab = MakeZombie<Zombie>("Zombie", 50).gameObject;
		RotundZombie rotund = MakeZombie<RotundZombie>("RotundZombie", 35);
		rotund.StunTime = 1.5f;
		manager.rotundZombiePrefab = rotund.gameObject;
		HalfZombie half = MakeZombie<HalfZombie>("HalfZombie", 45);	// a push out of a collision is a step of WalkSpeed/30: over 1, or it never leaves the collision
		// Five half-zombie directions, each a 4-frame loop at 6 frames a second.
		Anims(half.GetComponent<PackedSprite>(), 4, 6, "Right", "UpRight", "Up", "DownRight", "Down");
		manager.halfZombiePrefab = half.gameObject;

		ZombieDog dog = Actor<ZombieDog>(Make.Prefab("ZombieDog"), 40, 30);
		dog.WalkSpeed = 120;
		Anims(dog.GetComponent<PackedSprite>(), 6, 10, "Move");
		// Pounce gets its own call because its frame count, 5, differs from Move's 6.
		Anims(dog.GetComponent<PackedSprite>(), 5, 10, "Pounce");
		manager.zombieDogPrefab = dog.gameObject;

		Bear bear = Actor<Bear>(Make.Prefab("Bear"), 60, 60);
		bear.WalkSpeed = 90;
		// Only the three zombie kinds and the bear get a separate ZombieHitbox child.
		Hitbox(bear.gameObject, 70, 70);
		manager.bearPrefab = bear.gameObject;

		ZombieDeer deer = Actor<ZombieDeer>(Make.Prefab("ZombieDeer"), 80, 60);
		deer.WalkSpeed = 350;
		manager.zombieDeerPrefab = deer.gameObject;

		RoadBandit roadBandit = Actor<RoadBandit>(Make.Prefab("RoadBandit"), 120, 60);
		roadBandit.WalkSpeed = 200;
		roadBandit.fallGuy = Make.Add<PackedSprite>("FallGuy", roadBandit.gameObject);
		roadBandit.projectile = enemyProjectile;
		manager.roadBanditPrefab = roadBandit.gameObject;

		// The shootout bandit goes to the static field, not to the manager; Combat hands it to the
		// shootout.
		bandit = Make.Prefab("Bandit");
		bandit.AddComponent<PackedSprite>();
		Box(bandit, 40, 80);
		// The road bandit and the shootout bandit share the one enemyProjectile prefab.
		bandit.AddComponent<Bandit>().projectile = enemyProjectile;

		manager.collectPickupPrefab = Thing<CollectPickup>("GasCan", 30);

		// Quantities per pickup: 50 food, 5 scrap, 25 money, 1 medkit.
		GameObject[] pickups = { MakePickup("Food", Pickup.ItemType.Item_Food, 50), MakePickup("Scrap", Pickup.ItemType.Item_Scrap, 5), MakePickup("Money", Pickup.ItemType.Item_Money, 25), MakePickup("Medkit", Pickup.ItemType.Item_Medkit, 1) };
		// Weights pair with the pickups by index: Food 5, Scrap 2, Money 2, Medkit 1, 10 in all; a
		// shorter weights array would throw in the loop below.
		float[] weights = { 5, 2, 2, 1 };
		manager.pickupTypes = new PickupTypes[pickups.Length];
		for (int i = 0; i < pickups.Length; i++)
			manager.pickupTypes[i] = new PickupTypes { pickupPrefab = pickups[i], weight = weights[i] };
		// Four location types, each with the same pickups and two obstacle prefabs of its own; a
		// LocationType not listed here has no entry.
		manager.environments = new List<EnvironmentToObstaclePickupEntry>
		{
			Environment(Stats.LocationType.LOC_City, pickups, "Wreck", "Dumpster"),
			Environment(Stats.LocationType.LOC_Ruins, pickups, "Rubble", "BrokenWall"),
			Environment(Stats.LocationType.LOC_Desert, pickups, "Cactus", "Boulder"),
			Environment(Stats.LocationType.LOC_Mountains, pickups, "Pine", "Rock")
		};

		GameObject targeting = Make.Prefab("Targeting");
		Targeting sights = targeting.AddComponent<Targeting>();
		// The four sight markers sit 24 units from the centre along each axis.
		sights.tleft = At("Left", targeting, -24, 0);
		sights.tright = At("Right", targeting, 24, 0);
		sights.tup = At("Up", targeting, 0, -24);
		sights.tdown = At("Down", targeting, 0, 24);
		// The Fire button calls Fire on the Targeting component itself.
		sights.button = Make.Button("Fire", targeting, "Fire", sights, "Fire");
		manager.targetingPrefab = targeting;
	}
}

// Pressing Play on the Combat scene: after the saved game is loaded (NeedCore), takes up its fight as Title's Continue would
public class ResumeSavedFight : MonoBehaviour
{
	void Awake()
	{
		// Does nothing without a saved fight; otherwise LastLevel is set to Combat before
		// LaunchCombat runs.
		if (!string.IsNullOrEmpty(Stats.CurrentCombat))
		{
			GameManager.LastLevel = "Combat";
			Stats.LaunchCombat(Stats.CurrentCombat);
		}
	}
}
