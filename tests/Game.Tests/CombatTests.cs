/*
 * Plays each fight type of the Combat scene to its end. Continue writes a save into a fresh temp
 * folder, holding a new party, 60 ammo and Stats.CurrentCombat set to a template. It then starts a
 * second Run on that folder and presses Title's Continue, so the fight is loaded as a saved game
 * would be. Begin gets past the start screen; All, Me, Nearest and Over read the scene; Shoot,
 * Steer, WalkTo and Fight turn targets into mouse drags and held keys. The static fields me,
 * lastDistance and sidestep carry over between calls and between tests.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The Combat scene: a saved fight continued from the title, played with mouse drags and keys until it ends.
public class CombatTests
{
	// a game saved in the middle of a fight, taken up with Title's Continue; the fight's start screen is showing
	static Run Continue(string template, Action setup = null)
	{
		// Each call gets its own folder, named by a Guid in "N" form (32 hex digits), so no two
		// tests share a save.
		string dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		// The first Run only writes the save. It is disposed before the second Run opens the same
		// folder.
		using (new Run(dataDir: dir).Wait(100))
		{
			Run.NewParty();
			Stats.NotCleared = true;
			Stats.Ammo = 60;
			Stats.CurrentCombat = template;
			if (setup != null)
				setup();
			Stats.Save();
		}
		// The 20 frames after Continue let the fight's start screen come up.
		return new Run(dataDir: dir).Wait(100).Click("Continue").Wait(20);
	}

	// past the start screen's instructions (the tutorial has none)
	static Run Begin(Run run)
	{
		// Next is clicked only when shown. The tutorial has no Start, so Begin returns without
		// clicking it.
		if (run.Session.Find<UIButton>("Next") != null)
			run.Click("Next");
		return Stats.bTutorial ? run : run.Click("Start");
	}

	static T[] All<T>() where T : UnityEngine.Object
	{
		return (T[])UnityEngine.Object.FindSceneObjectsOfType(typeof(T));
	}

	static PlayerObject me;

	// the player (as last seen on screen)
	static PlayerObject Me()
	{
		// When no PlayerObject is found, the one seen before is kept, so EnemiesKilled can still
		// be read once the fight has ended. Because me is static, it can still hold the previous
		// test's player until a new one is found.
		me = All<PlayerObject>().FirstOrDefault() ?? me;
		return me;
	}

	static bool Over()
	{
		// The fight counts as over when another level has loaded or the object named Level is
		// gone; the results test checks that Level is destroyed at the end.
		return Application.loadedLevelName != "Combat" || !GameObject.Find("Level");
	}

	static MonoBehaviour Nearest(Func<MonoBehaviour, bool> alive)
	{
		Vector3 me = Me().transform.position;
		// Ordering by sqrMagnitude gives the same order as by distance. With no match,
		// FirstOrDefault returns null.
		return All<MonoBehaviour>().Where(alive).OrderBy(t => (t.transform.position - me).sqrMagnitude).FirstOrDefault();
	}

	static bool LiveZombie(MonoBehaviour t)
	{
		return t is Zombie && !((Zombie)t).bIsDead;
	}

	// the player's shot: a drag from the middle of the screen toward the direction, and let go
	static void Shoot(Run run, Vector3 direction)
	{
		// z is dropped before normalising, so depth cannot shorten the 2D drag. For example, (3,
		// 4, 0) becomes (0.6, 0.8), and the drag ends 40 pixels out at (504, 352). A zero vector
		// gives a drag that never moves.
		direction.z = 0;
		direction.Normalize();
		string to = (480 + (int)(direction.x * 40)) + " " + (320 + (int)(direction.y * 40));
		run.Do("mouse 480 320 down", "mouse " + to + " move", "mouse " + to + " up");
	}

	// shoots at the nearest target every few frames until the fight is over (or the frames run out)
	static void Fight(Run run, Func<MonoBehaviour, bool> target, int frames = 2400)
	{
		// The budget in frames is counted at 8 per round, while each round itself waits 5 frames
		// after its shot.
		for (int i = 0; i < frames && !Over(); i += 8)
		{
			MonoBehaviour t = Nearest(target);
			// With no target the round only waits, so Fight(run, t => false) just waits until the
			// fight is over or the budget runs out.
			if (t != null)
				Shoot(run, t.transform.position - Me().transform.position);
			run.Wait(5);
		}
	}

	// holds the arrow keys toward a point (on foot, or up and down in the car)
	static void Steer(Run run, Vector3 d)
	{
		// All four keys are released first, so a direction dropped since the last call stops;
		// Steer(run, Vector3.zero) only releases them.
		run.Do("key A up", "key D up", "key W up", "key S up");
		// An axis within 10 units of the point holds no key, so the player stops near the point
		// instead of passing it back and forth.
		if (Mathf.Abs(d.x) > 10)
			run.Do(d.x > 0 ? "key D hold" : "key A hold");
		if (Mathf.Abs(d.y) > 10)
			run.Do(d.y > 0 ? "key W hold" : "key S hold");
	}

	/// <summary>
	/// Both fields start at 0 and -1. On the first call lastDistance is 0, so 0 minus any distance
	/// is below 2 and WalkTo sidesteps first, downward.
	/// </summary>
	static float lastDistance;
	static int sidestep = -1;

	// walks a few frames toward a point; when something blocks the way, it steps aside (the other way if that way is blocked too)
	static void WalkTo(Run run, Vector3 target)
	{
		Vector3 at = Me().transform.position;
		// If the distance shrank by less than 2 since the last call, the way counts as blocked.
		// For example, 100 then 99 shrinks by 1, which is less than 2, so the player sidesteps.
		if (lastDistance - (target - at).magnitude < 2)
		{
			Steer(run, new Vector3(0, 100 * sidestep, 0));
			run.Wait(30);
			// A sidestep that moved the player less than 20 in y means that side is blocked too,
			// so the next sidestep goes the other way.
			if (Mathf.Abs(Me().transform.position.y - at.y) < 20)
				sidestep = -sidestep;
		}
		// The distance is measured after any sidestep, so the next call compares against the
		// player's true place.
		lastDistance = (target - Me().transform.position).magnitude;
		Steer(run, target - Me().transform.position);
		run.Wait(5);
	}

	static string Saved(Run run)
	{
		return File.ReadAllText(Path.Combine(run.DataDir, "PlayerPrefs.txt"));
	}

	[Fact]
	public void ScavengePicksUpWhatLiesAroundShootsZombiesAndBringsItBackWhenTimeRunsOutOrHalfWhenKilled()
	{
		using (Run run = Continue("ScavengeTemplate"))
		{
			Assert.Contains("StartScreen/ScavengeInstructions/Start: Start [button]", run.Show());
			run.Click("Start");
			// The scavenge fight lays out 6 obstacles and 4 pickups.
			Assert.Equal(new[] { 6, 4 }, new[] { All<Obstacle>().Length, All<Pickup>().Length });
			Pickup item = (Pickup)Nearest(t => t is Pickup);
			// Pickup.ItemType's value is used as an index: 0 Food, 1 Scrap, 2 Money, 3 Medkit.
			eResource kind = new[] { eResource.Food, eResource.Scrap, eResource.Money, eResource.Medkit }[(int)item.Type];
			int before = Stats.GetResource(kind), quantity = item.Quantity;
			// A destroyed pickup tests false, so the walk stops once the item is picked up, or
			// after 60 steps.
			for (int i = 0; i < 60 && item; i++)
				WalkTo(run, item.transform.position);
			Steer(run, Vector3.zero);
			Assert.False(item);
			Fight(run, LiveZombie);

			bool won = run.Show().Contains("FinishCombatScreen/ScavengeWin/Text: You found");
			Assert.True(won || run.Show().Contains("FinishCombatScreen/ScavengeLose/Text: You were attacked"));
			// A win brings the whole quantity and a loss half of it, rounded down, except for
			// medkits, which round up. With a quantity of 5 that gives 2, or 3 for medkits.
			Assert.Equal(before + (won ? quantity : kind == eResource.Medkit ? (quantity + 1) / 2 : quantity / 2), Stats.GetResource(kind));
			Assert.True(Me().EnemiesKilled > 0 && Stats.Ammo < 60);
			// The ended fight must no longer be named in the stored prefs, or Continue would start
			// it again.
			Assert.DoesNotContain("ScavengeTemplate", Saved(run));
			run.Click("Continue").Wait(20);
			Assert.Equal("Road", Application.loadedLevelName);
		}
	}

	[Fact]
	public void TheBearIsOnlySlowedByShotsAndKillsOnContact()
	{
		using (Run run = Continue("BearTemplate", () => Stats.Food = 0))
		{
			// The bear is read 5 * 30 + 10 = 160 frames after Start.
			run.Click("Start").Wait(5 * 30 + 10);
			Bear bear = All<Bear>().Single();
			float speed = bear.WalkSpeed;
			// The loop shoots until WalkSpeed changes or the budget of 300 runs out. The speed
			// must then be exactly halved with the bear still alive.
			for (int i = 0; i < 300 && bear.WalkSpeed == speed; i += 8)
			{
				Shoot(run, bear.transform.position - Me().transform.position);
				run.Wait(5);
			}
			Assert.Equal(speed / 2, bear.WalkSpeed);
			Assert.True(bear);
			// Fight never shoots here; it only waits for the bear to reach the player.
			Fight(run, t => false);
			Assert.Contains("FinishCombatScreen/ScavengeLose/Text: You were attacked", run.Show());
		}
	}

	[Fact]
	public void TheDogIsShotDead()
	{
		using (Run run = Continue("DogTemplate"))
		{
			run.Click("Start").Wait(5 * 30 + 10);
			ZombieDog dog = All<ZombieDog>().Single();
			Fight(run, t => t is ZombieDog && !((ZombieDog)t).bIsDead, 600);
			Assert.True(dog.bIsDead);
			// At least three shots were spent on the dog.
			Assert.True(60 - Stats.Ammo >= 3);
			// the kills count once each, the dog's three hits too
			int goal = Achievements.Instance.GetAchievementGoal(AchievementManager.EAchievementNames.ACH_Zombicide);
			// Progress is a fraction of the goal, so multiplying it back and rounding gives a
			// count. With a goal of 100 and 4 kills, 0.04 × 100 rounds to 4.
			Assert.Equal(Me().EnemiesKilled, (int)Math.Round(AchievementManager.GetAchievementProgress(AchievementManager.EAchievementNames.ACH_Zombicide) * goal));
		}
	}

	[Fact]
	public void ShootoutIsWonByShootingEachBanditWhileHeAims()
	{
		using (Run run = Begin(Continue("MediumShootoutTemplate")))
		{
			Assert.Equal(5, All<Bandit>().Length);
			// Only a bandit that is aiming is a target.
			Fight(run, t => t is Bandit && ((Bandit)t).bAiming);
			Assert.Contains("FinishCombatScreen/ShootoutWin/", run.Show());
			Assert.Equal(5, Me().EnemiesKilled);
		}
	}

	[Theory]
	[InlineData("DefendTemplate", 15, "DefendWin")]
	[InlineData("TurretTemplate", 0, "DefendCarLose")]
	public void DefendAndTurretAreWonByKillingEveryZombieAndLostWhenOneGetsThrough(string template, int kills, string screen)
	{
		using (Run run = Begin(Continue(template)))
		{
			// With kills at 0 the predicate is always false, so the turret fight is never shot at
			// and a zombie gets through.
			Fight(run, t => kills > 0 && LiveZombie(t));
			Assert.Contains("FinishCombatScreen/" + screen + "/", run.Show());
			Assert.Equal(kills, Me().EnemiesKilled);
			run.Click("Continue").Wait(20);
			Assert.Equal("Road", Application.loadedLevelName);
		}
	}

	[Fact]
	public void DeerCostTheCarFifteenAHitUntilTimeRunsOut()
	{
		using (Run run = Begin(Continue("DeerTemplate")))
		{
			// into the first deer's way until two have hit, then to the far side of the road from it until the time runs out
			for (int i = 0; i < 1300 && !Over(); i += 5)
			{
				PlayerCar car = (PlayerCar)Me();
				// The deer chosen is the nearest one ahead of the car: x greater than the car's,
				// smallest x first.
				MonoBehaviour deer = All<ZombieDeer>().Where(d => d.transform.position.x > car.transform.position.x).OrderBy(d => d.transform.position.x).FirstOrDefault();
				float y = deer == null ? car.transform.position.y : deer.transform.position.y;
				// While CarHealth is above 70 the car steers onto the deer's row. After that it
				// heads for the half of the road away from the deer: down when the deer is above
				// the middle of yTop and yBottom, up otherwise. The final 70 means two 15-point
				// hits taken from 100.
				Steer(run, new Vector3(0, Stats.CarHealth > 70 ? y - car.transform.position.y : y > (car.yTop + car.yBottom) / 2 ? -100 : 100, 0));
				run.Wait(5);
			}
			Assert.Equal(70, Stats.CarHealth);
			Assert.Contains("FinishCombatScreen/DefendWin/", run.Show());
		}
	}

	[Fact]
	public void ChaseBanditsAreRammedOffTheRoadOrRobTheWreckedCar()
	{
		using (Run run = Begin(Continue("ChaseTemplate", () => { Stats.Food = 200; Stats.Scrap = 20; Stats.Money = 100; Stats.Medkit = 5; Stats.Fuel = 50; })))
		{
			// The car steers onto the first bandit's row until one bandit has been rammed off.
			for (int i = 0; i < 600 && Me().EnemiesKilled == 0; i += 5)
			{
				RoadBandit bandit = All<RoadBandit>().FirstOrDefault();
				Steer(run, bandit == null ? Vector3.zero : new Vector3(0, bandit.transform.position.y - Me().transform.position.y, 0));
				run.Wait(5);
			}
			Assert.Equal(1, Me().EnemiesKilled);
			Steer(run, Vector3.zero);
			// With the keys released, the car is left for 3000 frames, until the bandits wreck it
			// to 0.
			run.Wait(3000);
			Assert.Equal(0, Stats.CarHealth);
			Assert.Contains("FinishCombatScreen/ChaseLose/Text: You get overrun by the bandits.", run.Show());
		}
	}

	[Fact]
	public void BanditsRobbingTheLastOfAResourceListIt()
	{
		// Every resource is set to 1, so anything robbed drops to 0 and shows as a 1 in the list.
		using (Run run = Begin(Continue("ChaseTemplate", () => { Stats.Food = Stats.Scrap = Stats.Money = Stats.Medkit = Stats.Ammo = Stats.Tire = Stats.Battery = Stats.Muffler = 1; Stats.Fuel = 1; })))
		{
			// GameOver(false) ends the fight at once as a loss, without playing it.
			LevelManager.GameOver(false);
			run.Wait(1);
			eResource[] kinds = { eResource.Fuel, eResource.Scrap, eResource.Food, eResource.Medkit, eResource.Ammo, eResource.Money, eResource.Tire, eResource.Battery, eResource.Muffler };
			// Exactly three of the nine kinds are robbed. The lose text lists them after its first
			// line, each line starting with its amount, 1.
			Assert.Equal(3, kinds.Count(k => Stats.GetResource(k) == 0));
			string[] lines = run.Session.Find<SpriteText>("ChaseLose/Text").Text.Split('\n');
			Assert.Equal(new[] { "1", "1", "1" }, lines.Skip(1).Select(l => l.Split(' ')[0]));
		}
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void TravelIsWonAtTheFarSideAndTheTutorialsTravelEndsItsFight(bool tutorial)
	{
		// For the tutorial the saved template is empty and the tutorial state is set instead. The
		// fight that comes up is then checked as TutorialTravelTemplate.
		using (Run run = Begin(Continue(tutorial ? "" : "TravelTemplate", () => { Stats.bTutorial = tutorial; Stats.TutorialState = tutorial ? 81 : 0; })))
		{
			TravelGoal goal = All<TravelGoal>().Single();
			// Each round fights the zombies within 400 units for one 8-frame round, then takes one
			// WalkTo step toward the goal.
			for (int i = 0; i < 200 && !Over(); i++)
			{
				Fight(run, t => LiveZombie(t) && (t.transform.position - Me().transform.position).magnitude < 400, 8);
				WalkTo(run, goal.transform.position);
			}
			if (tutorial)
			{
				run.Wait(20);
				Assert.Equal("Title", Application.loadedLevelName);
				// The tutorial's travel returns to Title, with the tutorial state moved on and
				// players[1] renamed.
				Assert.Equal(Stats.eTutorialState.TUT_FerryStart, Stats.TutorialState);
				Assert.Equal("Clements", Stats.players[1].playerName);
				Assert.DoesNotContain("TutorialTravelTemplate", Saved(run));
			}
			else
			{
				Assert.Contains("FinishCombatScreen/TravelWin/", run.Show());
			}
		}
	}

	[Fact]
	public void FinaleFuelIsCarriedToTheCarAndLosingItEndsTheGame()
	{
		using (Run run = Begin(Continue("CollectTemplate")))
		{
			CollectPickup can = (CollectPickup)Nearest(t => t is CollectPickup);
			// The loop ends once the can is picked up and destroyed, the fight is over, or 150
			// rounds have passed.
			for (int i = 0; i < 150 && can && !Over(); i++)
			{
				Fight(run, t => LiveZombie(t) && (t.transform.position - Me().transform.position).magnitude < 250, 8);
				WalkTo(run, can.transform.position);
			}
			Assert.Equal(1, Me().carryingFuel);
			// Carrying one can, the first fuel pickup at the car is no longer hidden.
			Assert.False(All<Collect>().Single().fuelPickups[0].IsHidden());
			Steer(run, Vector3.zero);
			// Standing still for 3000 frames lets the zombies kill the player, which ends the
			// game.
			run.Wait(3000);
			Assert.Equal("GameOver", Application.loadedLevelName);
			Assert.Equal(eCondition.Dead, Stats.players[0].condition);
		}
	}

	[Fact]
	public void MouseOnlyPlayersWalkWhereTheyClickAndLockTheSightsOnAZombie()
	{
		using (Run run = Begin(Continue("SurviveTemplate")))
		{
			Stats.MouseOnly = true;
			// The click is (100, 100) from the centre (480, 320) used by Shoot, and the player
			// should end up within 70 of world (100, 100).
			run.Do("mouse 580 420 down", "mouse 580 420 up").Wait(30);
			Assert.True((Me().transform.position - new Vector3(100, 100, 0)).magnitude < 70);
			run.Wait(90);
			Vector3 zombie = Nearest(LiveZombie).transform.position;
			// The zombie's world point is shifted by the same centre (480, 320) to get its screen
			// point. Fire then spends one of the 60 ammo and clears Targeting.
			run.Do("mouse " + (480 + (int)zombie.x) + " " + (320 + (int)zombie.y) + " down", "mouse " + (480 + (int)zombie.x) + " " + (320 + (int)zombie.y) + " up");
			Assert.True(GameManager.Targeting);
			run.Click("Fire");
			Assert.False(GameManager.Targeting);
			Assert.Equal(59, Stats.Ammo);
			Stats.MouseOnly = false;
		}
	}

	[Fact]
	public void PickupsCountIntoTheResultsAndTheFightEndsOnceAndIsNoLongerTheSavedOne()
	{
		using (Run run = Begin(Continue("SurviveTemplate")))
		{
			int food = Stats.Food, money = Stats.Money, scrap = Stats.Scrap, medkits = Stats.Medkit;
			// These amounts show the loss's halving: food 300 to 150, money 41 to 20, scrap 9 to
			// 4, medkits (3 + 1) / 2 = 2.
			LevelManager.AddItem(Pickup.ItemType.Item_Food, 300);
			LevelManager.AddItem(Pickup.ItemType.Item_Money, 41);
			LevelManager.AddItem(Pickup.ItemType.Item_Scrap, 9);
			LevelManager.AddItem(Pickup.ItemType.Item_Medkit, 3);
			LevelManager.GameOver(false);
			// The second GameOver, a win after the loss, must change nothing: the lose screen
			// stays and no win screen appears.
			LevelManager.GameOver(true);
			run.Wait(1);
			Assert.Contains("FinishCombatScreen/ScavengeLose/Text: ", run.Show());
			Assert.DoesNotContain("ScavengeWin", run.Show());
			Assert.Equal(new[] { food + 150, money + 20, scrap + 4, medkits + 2 }, new[] { Stats.Food, Stats.Money, Stats.Scrap, Stats.Medkit });
			Assert.DoesNotContain("SurviveTemplate", Saved(run));
			Assert.Null(GameObject.Find("Level"));
		}
	}

	[Fact]
	public void EachReleasedDragSpendsOneShotAfterTheReloadAndNoneWithoutAmmo()
	{
		using (Run run = Begin(Continue("SurviveTemplate", () => Stats.Ammo = 2)))
		{
			// An 8-pixel drag fires nothing. Shoot drags 40 pixels.
			run.Do("mouse 480 320 down", "mouse 488 320 move", "mouse 488 320 up");
			Assert.Equal(2, Stats.Ammo);
			// Of two shots back to back, only the first fires, leaving 1 ammo and one projectile.
			// The 15 frames waited afterward let the next shot fire.
			Shoot(run, Vector3.right);
			Shoot(run, Vector3.right);
			Assert.Equal(1, Stats.Ammo);
			Assert.Single(All<Projectile>());
			run.Wait(15);
			Shoot(run, Vector3.left);
			Assert.Equal(0, Stats.Ammo);
			run.Wait(15);
			int flying = All<Projectile>().Length;
			Shoot(run, Vector3.left);
			// With 0 ammo the drag adds no projectile.
			Assert.True(All<Projectile>().Length <= flying);
			Assert.Equal(0, Stats.Ammo);
		}
	}

	[Theory]
	[InlineData("DeerTemplate", true, "", "DefendWin", "Road")]
	[InlineData("ShootoutTemplate", true, "Bandits", "ShootoutWin", "PointOfInterest")]
	[InlineData("ShootoutTemplate", false, "Bandits", "ShootoutLose", "Road")]
	[InlineData("ChaseTemplate", true, "", "DefendWin", "Road")]
	[InlineData("CollectTemplate", true, "", "FinaleWin", "GameOver")]
	[InlineData("TravelTemplate", false, "tutorial", "LoseTutorial", "Title")]
	public void TheResultsScreenGoesBackToTheRoadThePointOfInterestTheEndOrTheTitle(string template, bool won, string conversation, string screen, string level)
	{
		// "tutorial" turns the tutorial on with no conversation. Any other value is the
		// conversation to return to. Each case must end with bTutorial off.
		using (Run run = Begin(Continue(template, () => { GameManager.convGoTo = conversation == "tutorial" ? "" : conversation; Stats.bTutorial = conversation == "tutorial"; Stats.TutorialState = Stats.bTutorial ? 81 : 0; })))
		{
			// The fight ends at once with the given outcome, so only the results screen and where
			// Continue leads are checked.
			LevelManager.GameOver(won);
			run.Wait(1);
			Assert.Contains("FinishCombatScreen/" + screen + "/", run.Show());
			run.Click("Continue").Wait(20);
			Assert.Equal(level, Application.loadedLevelName);
			Assert.False(Stats.bTutorial);
		}
	}
}




