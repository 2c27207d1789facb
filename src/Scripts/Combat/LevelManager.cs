/*
 * Awake reads the combat template, picks the player object (the car for the deer boss and the
 * chase, on foot otherwise), turns on only that mode's objects, places the player and scatters
 * obstacles and pickups where they overlap nothing placed before. Update then spawns enemies at
 * the screen edges under an interval, a total and an alive cap, rolls once each for a bear and a
 * dog, and ends a timed fight. LateUpdate scrolls the level root after the player. Other combat
 * objects reach the single instance through the static methods, which need Awake to have run
 * first.
 */
using UnityEngine;
using System.Collections.Generic;

// The "Combat" scene's director: sets up the fight of Stats.CurrentCombatTemplate, spawns its enemies, pickups and obstacles,
// scrolls the level with the player and ends the fight once, on the FinishCombatScreen.
public class LevelManager : MonoBehaviour
{
	/// <summary>
	/// Awake, EdgePosition, EnemyPrefab, Alive and GameOver each switch on this; values without a
	/// case of their own get the on-foot placement in Awake and the scavenge results in GameOver.
	/// </summary>
	public enum CombatTypeOverride
	{
		Combat_Scavenging,
		Combat_CloseEncounter,
		Combat_Hostage,
		Combat_KillPartyMember,
		Combat_Shootout,
		Combat_Turret,
		Combat_Defend,
		Combat_Travel,
		Combat_Collect,
		Combat_BossDeer,
		Combat_BossBear,
		Combat_BossDogs,
		Combat_Chase
	}
	
	/// <summary>
	/// Filled by AddItem during the fight and passed to the finish screen's scavenge win or loss.
	/// </summary>
	[System.Serializable]
	public class ScavengedItems
	{
		public int scavengedFood;
		public int scavengedMoney;
		public int scavengedScrap;
		public int scavengedMedkits;
	}
	
	/// <summary>
	/// Turned off by Fired and GameOver; Update turns it back on once the reload time is over, but
	/// never after the fight has ended.
	/// </summary>
	public static bool CanShoot;
	public static bool bHasReleasedAfterInstructions;
	// the visible part of the level, in the level's local x
	public static float WorldCoordsLeftBounds;
	/// <summary>
	/// Always exactly one full screen width (2 × GetScreenWidth) right of the left bound; set in
	/// LateUpdate.
	/// </summary>
	public static float WorldCoordsRightBounds;
	
	/// <summary>
	/// Set in Awake; all static members except GameOver use it without a null check.
	/// </summary>
	private static LevelManager instance;
	
	// the actors live under this root, x from 0 to the level width, y from -screen height to +screen height
	public Transform level;
	public Player player;
	public PlayerCar playerCar;
	public FinishCombatScreen finishScreen;
	
	// each mode's own objects; the others are turned off
	public Shootout shootout;
	public DefendPosition defendPosition;
	public Turret turret;
	public DeerBoss deerBoss;
	public Motorcycle motorcycle;
	public Collect collect;
	public CollectMotor collectMotor;
	public TravelGoal travelGoal;
	public TutorialDude tutorialDude;
	
	public GameObject zombiePrefab;
	public GameObject rotundZombiePrefab;
	public GameObject halfZombiePrefab;
	public GameObject zombieDogPrefab;
	public GameObject bearPrefab;
	public GameObject zombieDeerPrefab;
	public GameObject roadBanditPrefab;
	public GameObject collectPickupPrefab;
	public GameObject targetingPrefab;
	public List<EnvironmentToObstaclePickupEntry> environments;
	public PickupTypes[] pickupTypes;
	
	/// <summary>
	/// Seconds between enemy spawns, and also the delay before the first one.
	/// </summary>
	public float spawnInterval = 2.0f;
	/// <summary>
	/// Cap on Alive(); a free slot lets spawning go on as soon as the interval is over.
	/// </summary>
	public int maxAlive = 6;
	public float reloadTime = 0.5f;
	
	public SpriteText ammoText;
	public SpriteText carText;
	public SpriteText timeText;
	
	public ScavengedItems Scavenged = new ScavengedItems();
	
	private Stats.CombatTemplate template;
	private PlayerObject playerObject;
	/// <summary>
	/// The player plus every spawned obstacle and pickup; FreePosition tests new positions against
	/// these.
	/// </summary>
	private List<CollidableObject> collidables = new List<CollidableObject>();
	/// <summary>
	/// Counts edge-spawned enemies only; the bear and the dog are not included.
	/// </summary>
	private int spawned;
	private int killed;
	/// <summary>
	/// The zero point of t in Update, so Timeout and the bear and dog times are seconds into the
	/// fight.
	/// </summary>
	private float startTime;
	private float nextSpawn;
	private float nextShot;
	private bool bOver;
	/// <summary>
	/// Ensures the bear's chance is rolled only once per fight.
	/// </summary>
	private bool bBearChecked;
	private bool bDogChecked;
	private GameObject bear;
	private GameObject dog;
	private float bearEnd;
	private float dogEnd;
	
	void OnDestroy()
	{
		level = null;
		player = null;
		playerCar = null;
		finishScreen = null;
		shootout = null;
		defendPosition = null;
		turret = null;
		deerBoss = null;
		motorcycle = null;
		collect = null;
		collectMotor = null;
		travelGoal = null;
		tutorialDude = null;
		environments = null;
		pickupTypes = null;
		bear = null;
		dog = null;
	}
	
	// runs when StartScreen.ShotgunSelect turns the combat object on, before the objects under it wake
	void Awake()
	{
		instance = this;
		// No current template falls back to a plain scavenge.
		template = Stats.CurrentCombatTemplate ?? Stats.CombatTemplate.ScavengeTemplate();
		CombatTypeOverride type = template.CombatType;
		CanShoot = true;
		GameManager.Targeting = false;
		startTime = Time.time;
		nextSpawn = Time.time + spawnInterval;
		// Puts the level's local x = 0 at the screen's left edge: with a screen 20 units wide,
		// half is 10 and the root goes to x = -10.
		level.position = new Vector3(-GetScreenWidth(), 0, 0);
		
		bool bCar = type == CombatTypeOverride.Combat_BossDeer || type == CombatTypeOverride.Combat_Chase;
		playerObject = bCar ? (PlayerObject)playerCar : player;
		player.gameObject.active = !bCar;
		playerCar.gameObject.active = bCar;
		shootout.gameObject.active = type == CombatTypeOverride.Combat_Shootout;
		defendPosition.gameObject.active = type == CombatTypeOverride.Combat_Defend;
		turret.gameObject.active = type == CombatTypeOverride.Combat_Turret;
		deerBoss.gameObject.active = type == CombatTypeOverride.Combat_BossDeer;
		motorcycle.gameObject.active = type == CombatTypeOverride.Combat_Chase;
		// The finale uses both collect objects together.
		collect.gameObject.active = collectMotor.gameObject.active = type == CombatTypeOverride.Combat_Collect;
		travelGoal.gameObject.active = type == CombatTypeOverride.Combat_Travel;
		tutorialDude.gameObject.active = Stats.bTutorial;	// Clements, in both of the tutorial's fights
		
		switch(type)
		{
			case CombatTypeOverride.Combat_Shootout:
				Place(shootout.playerPos.transform.position, PlayerObject.ControlMode.Control_Shootout);
				playerObject.EnemiesToKill = template.NumTotalZombies;
				shootout.Init(template.NumTotalZombies, playerObject);
				break;
			case CombatTypeOverride.Combat_Defend:
				Place(defendPosition.playerPos.transform.position, PlayerObject.ControlMode.Control_Turret);
				playerObject.EnemiesToKill = template.NumTotalZombies;
				if(Stats.bTutorial)
				{
					tutorialDude.SetGoal(playerObject);
					tutorialDude.MoveTarget -= GetLocalOffset();	// SetGoal reads the player's world position; Clements moves in the level's
				}
				break;
			case CombatTypeOverride.Combat_Turret:
				Place(turret.transform.position, PlayerObject.ControlMode.Control_Turret);
				playerObject.EnemiesToKill = template.NumTotalZombies;
				break;
			case CombatTypeOverride.Combat_BossDeer:
				Place(deerBoss.playerPos.transform.position, PlayerObject.ControlMode.Control_Car);
				break;
			case CombatTypeOverride.Combat_Chase:
				Place(motorcycle.playerPos.transform.position, PlayerObject.ControlMode.Control_Car);
				playerObject.EnemiesToKill = template.NumTotalZombies;
				break;
			case CombatTypeOverride.Combat_Collect:
				Place(collect.playerPos.transform.position, PlayerObject.ControlMode.Control_Full);
				break;
			default:
				// World = root position + local, so a travel player starts 60 units in from the
				// level's left end and everyone else at mid-level.
				Place(level.position + new Vector3(type == CombatTypeOverride.Combat_Travel ? 60 : GetLevelWidth() / 2, 0, 0), PlayerObject.ControlMode.Control_Full);
				break;
		}
		// SetFuelDisplay later counts delivered cans as NumPickups minus this.
		playerObject.ItemsToCollect = template.NumPickups;
		// Added before anything is scattered, so no obstacle or pickup lands on the player.
		collidables.Add(playerObject);
		
		if(type == CombatTypeOverride.Combat_Travel)
		{
			// The goal sits 40 units in from the level's right end.
			travelGoal.transform.localPosition = new Vector3(GetLevelWidth() - 40, 0, 0);
			tutorialDude.transform.localPosition = playerObject.transform.localPosition + new Vector3(0, 100, 0);
			if(Stats.bTutorial)
				tutorialDude.SetGoal(travelGoal);
		}
		
		// Unknown environments use the first entry, so the list must not be empty.
		EnvironmentToObstaclePickupEntry entry = environments.Find(e => e.EnvironmentType == template.EnvironmentType) ?? environments[0];
		for(int i = 0; i < template.NumObstacles; i++)
		{
			// The integer Random.Range excludes its upper end, so every index of the list can be
			// drawn.
			GameObject obstacle = entry.ObstacleTypes[Random.Range(0, entry.ObstacleTypes.Count)];
			// Spawn adds each obstacle to collidables, so later obstacles and pickups keep clear
			// of it.
			Spawn(obstacle, FreePosition(obstacle, 100));
		}
		// the finale's pickups are the gas cans, away from the car
		for(int i = 0; i < template.NumPickups; i++)
		{
			GameObject pickup = type == CombatTypeOverride.Combat_Collect ? collectPickupPrefab : PickPickup(entry);
			// The gas cans start a quarter of the level's width in, other pickups 100 units in.
			Spawn(pickup, FreePosition(pickup, type == CombatTypeOverride.Combat_Collect ? GetLevelWidth() / 4 : 100));
		}
		// At this point no can has been delivered, so the text reads "Gas: 0/N" and every fuel
		// icon is hidden.
		if(type == CombatTypeOverride.Combat_Collect)
			SetFuelDisplay(0);
	}
	
	void Place(Vector3 worldPosition, PlayerObject.ControlMode mode)
	{
		// Takes a world position; the movement target is then read back in local terms, so the
		// player starts with its target where it stands.
		playerObject.transform.position = worldPosition;
		playerObject.MoveTarget = playerObject.transform.localPosition;
		playerObject.controlMode = mode;
	}
	
	// a weighted pick among the pickup types this environment has
	GameObject PickPickup(EnvironmentToObstaclePickupEntry entry)
	{
		float total = 0;
		foreach(PickupTypes p in pickupTypes)
			if(entry.Pickups.Contains(p.pickupPrefab))
				total += p.weight;
		// Subtracting weights in order picks each type in proportion: with weights 3 and 1, a pick
		// of 2.5 lands on the first, 3.5 on the second.
		float pick = Random.Range(0, total);
		foreach(PickupTypes p in pickupTypes)
		{
			if(!entry.Pickups.Contains(p.pickupPrefab))
				continue;
			pick -= p.weight;
			if(pick <= 0)
				return p.pickupPrefab;
		}
		// Reached when no type matches this environment; needs entry.Pickups to be non-empty.
		return entry.Pickups[0];
	}
	
	// a place in the level (local) that overlaps nothing placed so far, at least minX from the left
	Vector3 FreePosition(GameObject prefab, float minX)
	{
		float size = prefab.GetComponent<CollidableObject>().GetBasicBoundingSize();
		// Keeps 60 units clear of the top and bottom edges.
		float h = GetScreenHeight() - 60;
		Vector3 local = Vector3.zero;
		// After 50 failed tries the last position is returned even though it overlaps something.
		for(int tries = 0; tries < 50; tries++)
		{
			// x runs from minX to 100 short of the level's right end.
			local = new Vector3(Random.Range(minX, GetLevelWidth() - 100), Random.Range(-h, h), 0);
			bool bFree = true;
			foreach(CollidableObject c in collidables)
				if(c.CheckBasicOverlap(level.position + local, size))
					bFree = false;
			if(bFree)
				break;
		}
		return local;
	}
	
	GameObject Spawn(GameObject prefab, Vector3 local)
	{
		GameObject go = (GameObject)Instantiate(prefab, level.position + local, Quaternion.identity);
		go.transform.parent = level;
		// Each enemy type is given the current player object as its target.
		if(go.GetComponent<Zombie>())
			go.GetComponent<Zombie>().player = playerObject;
		if(go.GetComponent<ZombieDog>())
			go.GetComponent<ZombieDog>().player = playerObject;
		if(go.GetComponent<ZombieDeer>())
			go.GetComponent<ZombieDeer>().player = playerObject;
		if(go.GetComponent<RoadBandit>())
			go.GetComponent<RoadBandit>().player = playerObject;
		// Only obstacles and pickups join collidables; enemies are ignored by FreePosition.
		if(go.GetComponent<Obstacle>() || go.GetComponent<Pickup>() || go.GetComponent<CollectPickup>())
			collidables.Add(go.GetComponent<CollidableObject>());
		return go;
	}
	
	// enemies come in from the right edge of the screen, or either edge on foot outside the defences
	Vector3 EdgePosition()
	{
		CombatTypeOverride type = template.CombatType;
		// && binds before ||, so every mode except scavenging, travel and collect takes the right
		// edge; those three toss a coin.
		bool bRight = type != CombatTypeOverride.Combat_Scavenging && type != CombatTypeOverride.Combat_Travel && type != CombatTypeOverride.Combat_Collect || Random.value < 0.5f;
		float h = GetScreenHeight() - 40;
		// Car modes bring enemies in from the right, within the car's y range widened by 20 at the
		// bottom and 80 at the top.
		if(type == CombatTypeOverride.Combat_BossDeer || type == CombatTypeOverride.Combat_Chase)
			return new Vector3(WorldCoordsRightBounds + 60, Random.Range(playerCar.yBottom + 20, playerCar.yTop + 80), 0);
		// Local coordinates 40 units beyond the visible bound, since Spawn adds the root's
		// position.
		return new Vector3(bRight ? WorldCoordsRightBounds + 40 : WorldCoordsLeftBounds - 40, Random.Range(-h, h), 0);
	}
	
	GameObject EnemyPrefab()
	{
		switch(template.CombatType)
		{
			case CombatTypeOverride.Combat_Shootout:
				// A shootout spawns no edge enemies; Update skips spawning on null.
				return null;
			case CombatTypeOverride.Combat_BossDeer:
				return zombieDeerPrefab;
			case CombatTypeOverride.Combat_Chase:
				return roadBanditPrefab;
		}
		// Cumulative chances: with rotund 0.2 and half 0.3, a pick of 0.1 gives rotund, 0.4 half,
		// 0.6 a plain zombie.
		float pick = Random.value;
		if(pick < template.ChanceOfBeingRotund)
			return rotundZombiePrefab;
		if(pick < template.ChanceOfBeingRotund + template.ChanceOfBeingHalf)
			return halfZombiePrefab;
		return zombiePrefab;
	}
	
	// the tutorial's fight comes in steps (PlayerObject.EnemyKilled counts them): one zombie, then two more, then six more
	// that Clements helps shoot; each step starts when the last one's zombies are down
	int ZombiesToSpawn()
	{
		// Outside the tutorial's defend fight the template's total is used unchanged.
		if(!Stats.bTutorial || template.CombatType != CombatTypeOverride.Combat_Defend)
			return template.NumTotalZombies;
		// These state steps happen here, when the next spawn is due, and so open the next wave.
		if(Stats.TutorialState == Stats.eTutorialState.TUT_RestMiddle)
			Stats.TutorialState = Stats.eTutorialState.TUT_RestEnd;
		else if(Stats.TutorialState == Stats.eTutorialState.TUT_ScavengeIntro)
			Stats.TutorialState = Stats.eTutorialState.TUT_ScavengeEnd;
		// Caps on the running total of spawns, compared in the enum's order: 1, then 3, then 9.
		return Stats.TutorialState < Stats.eTutorialState.TUT_RestEnd ? 1 : Stats.TutorialState < Stats.eTutorialState.TUT_ScavengeEnd ? 3 : 9;
	}
	
	int Alive()
	{
		switch(template.CombatType)
		{
			case CombatTypeOverride.Combat_BossDeer:
				// Nothing counts as alive in the deer boss fight, so maxAlive never holds back its
				// spawns.
				return 0;
			case CombatTypeOverride.Combat_Chase:
				// The chase counts kills on the player object instead of through KilledZombie.
				return spawned - playerObject.EnemiesKilled;
		}
		return spawned - killed;
	}
	
	void Update()
	{
		float t = Time.time - startTime;
		// Ammo is shown only on foot and outside the tutorial.
		ammoText.Text = playerObject == player && !Stats.bTutorial ? "Ammo: " + Stats.Ammo : "";
		carText.Text = playerObject == playerCar ? "Car: " + Stats.CarHealth : "";
		// After GameOver only the ammo and car texts still update; time, spawns and shooting stop.
		if(bOver)
			return;
		// Rounded up: with a 60-second timeout at t = 12.3, it shows 48.
		timeText.Text = template.Timeout > 0 ? "Time: " + Mathf.CeilToInt(template.Timeout - t) : "";
		if(Time.time >= nextShot)
			CanShoot = true;
		
		// Running out the clock counts as a win.
		if(template.Timeout > 0 && t >= template.Timeout)
		{
			GameOver(true);
			return;
		}
		
		GameObject prefab = EnemyPrefab();
		// Thanks to short-circuiting, ZombiesToSpawn (and its tutorial step) is only checked when
		// a spawn is due.
		if(prefab != null && Time.time >= nextSpawn && spawned < ZombiesToSpawn() && Alive() < maxAlive)
		{
			Spawn(prefab, EdgePosition());
			spawned++;
			// The timer restarts only after a spawn, so a freed slot is filled as soon as the
			// interval has run.
			nextSpawn = Time.time + spawnInterval;
		}
		
		if(!bBearChecked && t >= template.BearSpawnTime)
		{
			bBearChecked = true;
			// One roll against the probability; a failed roll means no bear this fight.
			if(Random.value < template.BearSpawnProbability)
			{
				bear = Spawn(bearPrefab, EdgePosition());
				bearEnd = t + template.BearSurvivalDuration;
			}
		}
		// The bear is removed after surviving its duration; the dog below works the same way.
		if(bear != null && t >= bearEnd)
			Destroy(bear);
		
		if(!bDogChecked && t >= template.DogSpawnTime)
		{
			bDogChecked = true;
			if(Random.value < template.DogSpawnProbability)
			{
				dog = Spawn(zombieDogPrefab, EdgePosition());
				dogEnd = t + template.DogSurvivalDuration;
			}
		}
		if(dog != null && t >= dogEnd)
			Destroy(dog);
		
		// mouse-only: clicking a zombie locks the targeting sights on it
		if(Stats.MouseOnly && Input.GetButtonDown("Fire1") && !GameManager.Targeting)
		{
			Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			foreach(Zombie zombie in level.GetComponentsInChildren<Zombie>())
			{
				// A zero-size box at the click point, at the zombie's own depth, tests whether the
				// point lies inside its collider bounds.
				if(!zombie.bIsDead && zombie.GetComponent<Collider>().bounds.Intersects(new Bounds(new Vector3(point.x, point.y, zombie.transform.position.z), Vector3.zero)))
				{
					GameObject sights = (GameObject)Instantiate(targetingPrefab);
					sights.transform.parent = zombie.transform;
					sights.transform.localPosition = Vector3.zero;
					// Only the first living zombie under the click gets sights.
					break;
				}
			}
		}
	}
	
	// the screen follows the player along levels wider than it
	void LateUpdate()
	{
		float w = GetScreenWidth();
		// Keeps the player centred within the level's limits: half-width 10, level 80, player at
		// local 50 gives left = 40 and a root at -50, which puts the player at world x 0.
		float left = Mathf.Clamp(playerObject.transform.localPosition.x - w, 0, GetLevelWidth() - 2 * w);
		level.position = new Vector3(-w - left, 0, 0);
		WorldCoordsLeftBounds = left;
		WorldCoordsRightBounds = left + 2 * w;
	}
	
	// ends the fight (once): the mode's results on the finish screen; the fight is no longer the saved one
	public static void GameOver(bool bWon)
	{
		// Later calls, and calls before Awake, are ignored.
		if(instance == null || instance.bOver)
			return;
		instance.bOver = true;
		CanShoot = false;
		Stats.CurrentCombat = string.Empty;
		FinishCombatScreen finish = instance.finishScreen;
		
		// A tutorial loss overrides every mode's own loss screen.
		if(Stats.bTutorial && !bWon)
		{
			finish.LoseTutorial();
		}
		else
		{
			switch(instance.template.CombatType)
			{
				case CombatTypeOverride.Combat_Shootout:
					if(bWon) finish.WinShootout(); else finish.LoseShootout();
					break;
				case CombatTypeOverride.Combat_Defend:
					if(bWon) finish.WinDefendPosition(); else finish.LoseDefendPosition();
					break;
				case CombatTypeOverride.Combat_Turret:
					// A turret win shows the defend win screen, but its loss shows the car defence
					// screen.
					if(bWon) finish.WinDefendPosition(); else finish.LoseDefendCar();
					break;
				case CombatTypeOverride.Combat_Travel:
					if(bWon) finish.WinTravel(); else finish.LoseTravel();
					break;
				case CombatTypeOverride.Combat_BossDeer:
					if(bWon) finish.WinDeer(); else finish.LoseDeer();
					break;
				case CombatTypeOverride.Combat_Chase:
					if(bWon) finish.WinChase(); else finish.LoseChase();
					break;
				case CombatTypeOverride.Combat_Collect:
					if(bWon)
					{
						finish.WinFinale();
					}
					else
					{
						finish.LoseFinale();
						Stats.players[0].Kill();	// GameManager sees the leader dead and ends the game
					}
					break;
				default:
					if(bWon) finish.WinScavenge(instance.Scavenged); else finish.LoseScavenge(instance.Scavenged);
					break;
			}
		}
		// Saves after the results are applied and the current combat is cleared.
		Stats.Save();
		// Turning the root off stops every actor under it.
		instance.level.gameObject.active = false;
	}
	
	public static void AddItem(Pickup.ItemType type, int quantity)
	{
		switch(type)
		{
			// Item types not listed are ignored.
			case Pickup.ItemType.Item_Food: instance.Scavenged.scavengedFood += quantity; break;
			case Pickup.ItemType.Item_Scrap: instance.Scavenged.scavengedScrap += quantity; break;
			case Pickup.ItemType.Item_Money: instance.Scavenged.scavengedMoney += quantity; break;
			case Pickup.ItemType.Item_Medkit: instance.Scavenged.scavengedMedkits += quantity; break;
		}
	}
	
	// a shot was fired: the next one after the reload time
	public static void Fired()
	{
		CanShoot = false;
		// Update turns CanShoot back on once this time is reached.
		instance.nextShot = Time.time + instance.reloadTime;
	}
	
	public static void KilledZombie()
	{
		instance.killed++;
	}
	
	public static void RemoveCollidableObject(CollidableObject obj)
	{
		instance.collidables.Remove(obj);
	}
	
	// the finale's fuel: the cans carried, and delivered of the total
	public static void SetFuelDisplay(int carried)
	{
		Collect collect = instance.collect;
		for(int i = 0; i < collect.fuelPickups.Length; i++)
			collect.fuelPickups[i].Hide(i >= carried);
		// With 5 cans and 3 still to collect, this reads "Gas: 2/5".
		collect.gasText.Text = "Gas: " + (instance.template.NumPickups - instance.playerObject.ItemsToCollect) + "/" + instance.template.NumPickups;
	}
	
	public static Vector3 GetPlayerPosition()
	{
		// In level-local coordinates, not world coordinates.
		return instance.playerObject.transform.localPosition;
	}
	
	// the world position of the level's origin: local = world - offset
	public static Vector3 GetLocalOffset()
	{
		return instance.level.position;
	}
	
	public static float GetLevelWidth()
	{
		// A full screen width times the multiplier: with a half-width of 10 and a multiplier of 3,
		// the level is 60 wide.
		return 2 * GetScreenWidth() * instance.template.ScreenWidthMultiplier;
	}
	
	// half the screen's width and height in world units (the camera looks at 0,0)
	public static float GetScreenWidth()
	{
		// A multiplier of 1 makes the level exactly one screen wide, so LateUpdate's clamp allows
		// no scrolling.
		return GameManager.ScreenWorldSize.x / 2;
	}
	
	public static float GetScreenHeight()
	{
		return GameManager.ScreenWorldSize.y / 2;
	}
}
