/*
 * Drives the Road scene, and the Stats, PartyMember and GPS rules behind it, through runs of the
 * booted game. Most tests start through Road. It boots a Run, resets the game, makes a five-member
 * party with fixed supplies, and lets a setup action change Stats. It then saves, loads Road, and
 * zeroes every MapEvents weight, so only "nothing happens" can fire unless an events action weighs
 * others in. Menu stops the car to reach the road menu, and Health reads every member's health in
 * party order. The later tests call Stats and PartyMember methods directly on a booted core, with
 * Party resetting the five members to one health value.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class RoadTests
{
	// a booted game with a party of five and supplies, then the Road scene loaded as a transition loads it; before its first frame
	// MapEvents keeps only "nothing happens" unless the test weighs other events in
	static Run Road(Action setup = null, Action<MapEvents> events = null)
	{
		// Five steps boot the core before any Stats value is touched.
		Run run = new Run().Wait(5);
		AchievementManager.Init();
		GameManager.StartOver();
		Run.NewParty();
		Stats.Fuel = 20;
		Stats.Food = 300;
		Stats.Scrap = 10;
		Stats.Medkit = 2;
		Stats.NotCleared = true;
		Stats.MyGraveDistance = 0;
		GameManager.AtCity = false;
		GameManager.convGoTo = "";
		// Setup runs after the defaults, so it can override any of them, and before Save and the
		// level load.
		setup?.Invoke();
		Stats.Save();
		EngineHost.LoadLevel("Road");
		MapEvents map = GameObject.Find("MapEvents").GetComponent<MapEvents>();
		// Every weight is zeroed first. Nothing is then set to 1 only when no events action is
		// given, so a test that weighs its own events never gets the "nothing" outcome.
		map.EventWeightNothing = map.EventWeightResource = map.EventWeightSickness = map.EventWeightPOI = map.EventWeightTombstone = map.EventWeightWeather = map.EventWeightCombat = 0;
		map.EventWeightNothing = events == null ? 1 : 0;
		events?.Invoke(map);
		// Two steps start the scene with these weights in place.
		return run.Wait(2);
	}

	// stop the car and open the road menu (from the delay between two legs)
	static Run Menu(Run run)
	{
		return run.Click("Stop").Wait(15);
	}

	static int[] Health()
	{
		// Indices follow Stats.players, so index 0 is the leader and index 4 the last member.
		return Stats.players.Select(p => p.health).ToArray();
	}

	[Fact]
	public void TravelTicksByPaceAndRations()
	{
		using (Run run = Road())
		{
			int time = Stats.Time;
			Assert.Contains("Message: 260 miles to Pittsburgh", run.Show());
			run.Click("Message").Wait(100);
			// One leg from the start takes the car to 45 miles and costs 0.25 fuel, so fuel is
			// 19.75. Food drops by 10, five members at 2 each, to 290, and one hour passes.
			Assert.Equal(new object[] { 45, 19.75f, 290, time + 1 }, new object[] { Stats.Distance, Stats.Fuel, Stats.Food, Stats.Time });
			Menu(run).Click("Fast").Click("Small").Click("Back").Wait(160);
			Assert.Equal(new object[] { ePace.Fast, eRation.Small }, new object[] { Stats.Pace, Stats.Rations });
			// The fast leg covers 60 more miles, to 105, and costs another 0.25 fuel. Small
			// rations cost only 5 food, and one more hour passes.
			Assert.Equal(new object[] { 105, 19.5f, 285, time + 2 }, new object[] { Stats.Distance, Stats.Fuel, Stats.Food, Stats.Time });
			Assert.Equal(new[] { 100, 94, 94, 94, 94 }, Health());	// medium rations cost 2 a leg, small ones 4; the leader is spared
		}
	}

	[Fact]
	public void ArrivingAtATownStopsAtItsLandmark()
	{
		using (Run run = Road(() => Stats.Distance = 240))
		{
			// From 240 miles the car reaches the town at 260 and stops there instead of driving
			// past it.
			run.Wait(260);
			Assert.Equal(260, Stats.Distance);
			Assert.True(GameManager.AtCity);
			Assert.Equal((int)Stats.eMapLocation.LocationState_City, Stats.LocationState);
			Assert.Contains("Pittsburgh", run.Show());
		}
	}

	[Fact]
	public void RestHealsTheHurtHourByHour()
	{
		using (Run run = Road(() => { Stats.Distance = 100; Stats.players[1].health = 50; }))
		{
			int time = Stats.Time;
			// Two Plus clicks raise the rest from one hour to three.
			Menu(run).Click("RestButton").Click("Plus").Click("Plus").Wait(6);
			Assert.Contains("RestPanel/Hours: 3 hours", run.Show());
			run.Click("Rest").Wait(380);
			Assert.Equal(new[] { 100, 65, 100, 100, 100 }, Health());	// +7 an hour, less 2 for medium rations, capped at 100
			// Three hours at 10 food an hour take food from 300 to 270. The second member heals by
			// 3 × (7 − 2) = 15, from 50 to 65.
			Assert.Equal(new object[] { 270, time + 3 }, new object[] { Stats.Food, Stats.Time });
			Assert.Contains("RestPanel/Rest: Rest [button]", run.Show());
		}
	}

	[Fact]
	public void RepairWithScrapByItsChance()
	{
		using (Run run = Road(() => { Stats.Distance = 100; Stats.CarHealth = 50; Stats.GiveCarUpgrade(Stats.GetCarUpgrade("Toolchest")); }))
		{
			int time = Stats.Time;
			Menu(run).Click("RepairButton").Wait(6);
			// With no scrap typed in, the chance reads 20%. Typing 1 raises it to 92%, helped by
			// the Toolchest added in setup.
			Assert.Contains("RepairPanel/Chance: 20% of success", run.Show());
			run.Do("type Scrap 1").Wait(6);
			Assert.Contains("RepairPanel/Chance: 92% of success", run.Show());
			run.Click("Repair").Wait(260);
			string screen = run.Show();
			// The outcome is random, so either branch passes. Success sets car health to 80 and
			// shows Repairs Successful, and failure leaves it at 50 and shows Repairs Failed.
			Assert.True(Stats.CarHealth == 80 ? screen.Contains("Repairs Successful") : Stats.CarHealth == 50 && screen.Contains("Repairs Failed"), screen);
			Assert.Equal(new object[] { 0, time + 1 }, new object[] { Stats.Scrap, Stats.Time });	// ten scrap used, an hour passed
		}
	}

	[Fact]
	public void MedkitHealsTheChosenMember()
	{
		using (Run run = Road(() => { Stats.Distance = 100; Stats.players[1].health = 40; Stats.players[2].Kill(); }))
		{
			// Member buttons count from 1, so Member2 is players[1]. Here the leader and the
			// killed third member are listed as off.
			string screen = Menu(run).Click("MedkitButton").Show();
			Assert.Contains("Member1: Ann [button] [off]", screen);
			Assert.Contains("Member3: Cy [button] [off]", screen);
			run.Click("Member2");
			// One medkit heals 30, from 40 to 70, and leaves one of the two.
			Assert.Equal(new object[] { 70, 1 }, new object[] { Stats.players[1].health, Stats.Medkit });
			Assert.Contains("You have 1 medkits remaining.", run.Show());
		}
	}

	[Fact]
	public void PutDownLaunchesTheFight()
	{
		using (Run run = Road(() => Stats.Distance = 100))
		{
			// Member3 is players[2]. Picking it sets the target and the PutDown combat template,
			// and loads CloseEncounter.
			Menu(run).Click("KillButton").Click("Member3").Wait(15);
			Assert.Same(Stats.players[2], GameManager.TargetPlayer);
			Assert.Equal("PutDownTemplate", Stats.CurrentCombat);
			Assert.Equal("CloseEncounter", Application.loadedLevelName);
		}
	}

	[Fact]
	public void RoadEventHurtsARandomMember()
	{
		using (Run run = Road(() => Stats.Distance = 100, map =>
		{
			map.EventWeightResource = 1;
			// Only the broken-arm text is kept and the expansion list is emptied, so the one
			// resource event that can fire is this one.
			map.EventResourceList = map.EventResourceList.FindAll(e => e.Text == "[Player] has a broken arm.");
			map.ExpansionEventResourceList.Clear();
		}))
		{
			run.Wait(250);
			string message = run.Show().Split('\n').First(l => l.Contains("Message:"));
			// The member is picked at random, so the victim is found by matching each name against
			// the message.
			PartyMember hurt = Stats.players.Single(p => message.Contains(p.playerName + " has a broken arm."));
			Assert.Equal(78, hurt.health);	// 20 damage and the leg's 2
			// The other four are the leader, spared at 100, and three members at 98 after the
			// leg's ration cost.
			Assert.Equal(4, Stats.players.Count(p => p.health == (p == Stats.players[0] ? 100 : 98)));
		}
	}

	[Fact]
	public void CombatEventLaunchesItsFight()
	{
		using (Run run = Road(() => Stats.Distance = 100, map =>
		{
			map.EventWeightCombat = 1;
			// Only the Turret combat is left, so its message and its template are known in
			// advance.
			map.EventCombatList = map.EventCombatList.FindAll(e => e.Combat == "Turret");
		}))
		{
			run.Wait(250);
			Assert.Contains("climbs up to fight them off.", run.Show());
			run.Click("Message").Wait(20);
			Assert.Equal(new[] { "TurretTemplate", "Combat" }, new[] { Stats.CurrentCombat, Application.loadedLevelName });
		}
	}

	[Fact]
	public void PointOfInterestChoiceGivesItsLoot()
	{
		// Every POI flag is set except index 25, which leaves that one as the only point of
		// interest on offer. Ammo and money start at zero, so the loot is read exactly.
		Action unseen25 = () => { Stats.Distance = 100; for (int i = 0; i < Stats.POIs.Length; i++) Stats.POIs[i] = i != 25; Stats.Ammo = 0; Stats.Money = 0; };
		using (Run run = Road(unseen25, map => map.EventWeightPOI = 1))
		{
			run.Wait(250).Click("Yes").Wait(20);
			Assert.Contains("POIText(Clone)/Text: You find a plump man", run.Show());
			run.Click("Loot his pockets").Wait(2);
			Assert.Equal(new[] { 5, 23 }, new[] { Stats.Ammo, Stats.Money });
			Assert.Contains("You find 5 bullets and 23 dollars in his pockets.", run.Show());
			run.Click("Done").Wait(20);
			Assert.Equal("Road", Application.loadedLevelName);
		}
	}

	[Fact]
	public void PointOfInterestRandomLootIsARealAmount()
	{
		using (Run run = Road(() => { for (int i = 0; i < Stats.POIs.Length; i++) Stats.POIs[i] = i != 0; }))
		{
			GameManager.Transition("PointOfInterest");
			run.Wait(20).Click("Greet the Stranger").Wait(2).Click("Offer to trade").Wait(2);
			// The snapshot is indexed by each eResource value cast to int, which the gain check
			// below relies on.
			int[] before = Enum.GetValues(typeof(eResource)).Cast<eResource>().Select(r => Stats.GetResource(r)).ToArray();
			run.Click("Kill them and steal their supplies").Wait(2);
			eResource got = GameManager.convResource;
			// The resource taken must rise by exactly convAmount. The amount is above 1 unless the
			// resource is a Battery, Tire or Muffler.
			Assert.Equal(GameManager.convAmount, Stats.GetResource(got) - before[(int)got]);
			Assert.True(GameManager.convAmount > 1 || got == eResource.Battery || got == eResource.Tire || got == eResource.Muffler, got + " " + GameManager.convAmount);
			Assert.Equal(new[] { "1h", "ShootoutTemplate" }, new[] { GameManager.convGoTo, Stats.CurrentCombatTemplate.MethodName });
		}
	}

	// a GoTo goes on with the commands after it; a player command the game doesn't know ends the choice rather than hanging it
	[Fact]
	public void PointOfInterestChoiceGoesOnAfterGoToAndEndsAtAnUnknownCommand()
	{
		using (Run run = Road(() => { for (int i = 0; i < Stats.POIs.Length; i++) Stats.POIs[i] = i != 25; Stats.Ammo = 0; Stats.Money = 0; }))
		{
			// The first choice of 26a is rewritten to jump to 26b before its two resource
			// commands. The first choice of 26b is rewritten to end in a player command the game
			// does not know.
			POIinfo.Instance.POIList.Find(p => p.ID == "26a").choiceEvent[0] = "GoTo_26b_Resource_Ammo_5_Resource_Money_23";
			POIinfo.Instance.POIList.Find(p => p.ID == "26b").choiceEvent[0] = "Player_All_Dysentery_GoTo_26e";
			GameManager.Transition("PointOfInterest");
			run.Wait(20).Click("Loot his pockets").Wait(2);
			Assert.Equal(new[] { 5, 23 }, new[] { Stats.Ammo, Stats.Money });
			Assert.Contains("You find 5 bullets and 23 dollars in his pockets.", run.Show());
			// The click runs on a worker thread with a five-second limit, so a choice that hangs
			// fails the test instead of blocking the run.
			Assert.True(Task.Run(() => run.Session.Click("Harvest some meat")).Wait(5000), "the choice never ends");
		}
	}

	[Fact]
	public void OwnGraveGivesBackItsCarPartAndRandomGravesAreMarked()
	{
		// The player's own grave lies 20 miles past the start at 100, with a V6 Engine stored in
		// it. Epitaph lines are joined by &n& and shown joined by " | ".
		Action grave = () => { Stats.Distance = 100; Stats.MyGrave = "Here lies&n&Zed&n&Ate&n&the&n&map"; Stats.MyGraveDistance = 120; Stats.MyCarup = "V6 Engine"; };
		using (Run run = Road(grave))
		{
			run.Wait(250);
			Assert.Contains("You see a familiar looking tombstone.", run.Show());
			run.Click("Yes").Wait(20);
			Assert.Contains("Tombstone/Epitaph: Here lies | Zed | Ate | the | map", run.Show());
			Assert.Equal("V6 Engine", Stats.FrontCarPart.name);
			// Visiting the grave returns the part to the front slot and clears both the grave
			// distance and the text.
			Assert.Equal(new object[] { 0, "" }, new object[] { Stats.MyGraveDistance, Stats.MyGrave });
			run.Click("Leave").Wait(20);
			Assert.Equal("Road", Application.loadedLevelName);
			// Clearing every tombstone flag lets the random grave take any index. The one it marks
			// true must match the epitaph shown.
			Array.Clear(Stats.Tombstones, 0, Stats.Tombstones.Length);
			GameManager.Transition("Tombstone");
			// Substring(19) drops the 19-character "Tombstone/Epitaph: " prefix.
			string epitaph = run.Wait(20).Show().Split('\n').First(l => l.StartsWith("Tombstone/Epitaph: ")).Substring(19);
			int i = Array.IndexOf(Stats.Tombstones, true);
			Assert.Equal(Epitaphs.Instance.GetEpitaph(i).Replace("\n", " | "), epitaph);
		}
	}

	// a member who dies on an endless road keeps, in his own slot, the miles at which he died, and the endless score counts them
	[Fact]
	public void EndlessDeathCountsTheMilesAtWhichTheMemberDied()
	{
		// The endless road starts at mile 0 with no food and the third member at 0 health.
		using (Run run = Road(() => { Stats.Endless = true; Stats.Distance = 0; Stats.Food = 0; Stats.players[2].ChangeHealth(-100); }))
		{
			// Messages are clicked through, at most 60 times, until the death message appears.
			for (int i = 0; i < 60 && !run.Show().Contains("Cy has died."); i++)
				run.Do("click Message").Wait(30);
			int died = Stats.EndlessDeaths[2];
			// Every member who has not died keeps -1.
			Assert.Equal(new[] { -1, -1, died, -1, -1 }, Stats.EndlessDeaths);
			Assert.InRange(died, 1, Stats.Distance);
			run.Click("Message").Wait(200);
			// Four survivors each earn a tenth of the distance, and the dead member earns a tenth
			// of his death mile. Five points per hour taken are subtracted, and the result is
			// floored at zero.
			int score = System.Math.Max(0, 4 * (int)(Stats.Distance * 0.1f) + (int)(died * 0.1f) - Stats.TimeTaken * 5);
			Assert.Contains("PartyPanel/EndlessScore: Endless Score: " + score, Menu(run).Show());
			Stats.Endless = false;
		}
	}

	[Fact]
	public void DeadLeaderEndsTheGameWithAnEpitaphAndAScore()
	{
		// Only the leader is alive, at 5 health with no food, so the next leg makes the leader
		// pass out and ends the game.
		using (Run run = Road(() => { Stats.Distance = 100; Stats.Food = 0; Stats.players[0].health = 5; for (int i = 1; i < 5; i++) Stats.players[i].Kill(); }))
		{
			run.Wait(250);
			Assert.Contains("Ann has passed out.", run.Show());
			run.Click("Message").Wait(30);
			Assert.Equal("GameOver", Application.loadedLevelName);
			// The three typed lines follow "Here lies" and the leader's name, joined by &n&. The
			// grave is placed at the current distance.
			run.Wait(70).Click("Write").Do("type Line1 Drove", "type Line2 too", "type Line3 far").Click("Line3");
			Assert.Equal(new object[] { "Here lies&n&Ann&n&Drove&n&too&n&far", Stats.Distance }, new object[] { Stats.MyGrave, Stats.MyGraveDistance });
			// With only the leader alive, the score is one tenth of the distance less 5 per hour,
			// floored at zero.
			int score = Math.Max(0, (int)(Stats.Distance * 0.1f) - Stats.TimeTaken * 5);
			run.Click("Next");
			Assert.Contains("Scoring/Score: Score: " + score, run.Show());
			run.Click("Done").Wait(20);
			Assert.Equal("Credits", Application.loadedLevelName);
			Assert.False(Stats.HasSavegame());	// the finished game is cleared: Continue is off and the credits don't end it again
		}
	}

	[Fact]
	public void ReachingTheEndScoresTheSurvivors()
	{
		using (Run run = Road(() => { Stats.Distance = 5700; Stats.LocationState = 2; Stats.players[4].Kill(); }))
		{
			// TimeTaken is set after the road has loaded. The 100 hours cost 500 points in the
			// score below.
			Stats.TimeTaken = 100;
			GameManager.Transition("GameOver");
			run.Wait(20);
			Assert.Contains("Scoring/Score: Score: 1780", run.Show());	// four alive at 5700 miles, 570 each, less 5 an hour
			// The score also goes to the top of the high-score table under the leader's name.
			Assert.Equal(new object[] { 1780, "Ann" }, new object[] { Stats.HighScores[0], Stats.HighNames[0] });
		}
	}

	[Fact]
	public void PartyStatsMapAndCarViews()
	{
		using (Run run = Road(() => { Stats.Distance = 1000; Stats.players[2].Kill(); Stats.players[3].ChangeHealth(-100); Stats.GiveCarUpgrade(Stats.GetCarUpgrade("V6 Engine")); }))
		{
			string screen = run.Show();
			// Status labels count from 0 like players. The killed third member reads Gone, and the
			// fourth, at 0 health, reads Incapped.
			Assert.Contains("HealthBars/Status2: Gone", screen);
			Assert.Contains("HealthBars/Status3: Incapped", screen);
			screen = run.Click("Stats").Show();
			Assert.Contains("20", screen.Split('\n').First(l => l.Contains("StatDisplay/Numbers")));
			Assert.Contains("250 miles | 1000 miles", screen);
			Assert.Contains("MapPanel/Miles: 250 miles | 1000 miles", Menu(run).Click("MapTab").Show());
			run.Click("CarTab").Click("Parts").Click("FrontPart");
			Assert.Contains("CarPartsPanel/Info/Name: V6 Engine", run.Show());
		}
	}

	[Fact]
	public void PauseMenuResumesOrQuitsToTitle()
	{
		using (Run run = Road(() => Stats.Distance = 100))
		{
			Assert.Contains("PauseMenu/Title: Quit to Title [button]", run.Click("Pause").Show());
			Assert.Contains("RoadPanel/Stop: Stop [button]", run.Click("Back").Show());
			run.Click("Pause").Click("Title").Wait(15);
			Assert.Equal("Title", Application.loadedLevelName);
		}
	}

	// a fresh party of five (booted core), every member healthy at the given health
	static void Party(int health = 50)
	{
		Run.NewParty();
		foreach (PartyMember p in Stats.players)
			p.health = health;
		// Food is reset to 100 so every case starts with food in stock.
		Stats.Food = 100;
	}

	[Fact]
	public void HealthChangesByRationsFoodSicknessAndRest()
	{
		using (Run run = new Run().Wait(5))
		{
			GameManager.AtCity = false;
			// Each case resets the party to 50 and applies its setup. It then runs one
			// IncrementHealth and compares the leader and the last member with 50 plus the
			// expected change.
			Action<Action, eTimeChange, int, int> check = (setup, change, leader, member) =>
			{
				Party();
				setup();
				Stats.IncrementHealth(change);
				Assert.Equal(new[] { 50 + leader, 50 + member }, new[] { Stats.players[0].health, Stats.players[4].health });
			};
			check(() => { }, eTimeChange.Normal, 0, -2);	// medium rations; the leader is spared while the party is up
			check(Stats.SetRationSmall, eTimeChange.Normal, 0, -4);
			check(Stats.SetRationLarge, eTimeChange.Normal, 0, 0);
			check(() => Stats.Food = 0, eTimeChange.Normal, 0, -8);
			check(() => { Stats.players[4].condition = eCondition.Sick; Stats.players[4].sicknessTerm = 3; Stats.players[4].infected = true; }, eTimeChange.Normal, 0, -5);
			check(() => { }, eTimeChange.Trade, 0, -1);
			// Rest nets +5 here: the +7 an hour less the 2 for medium rations seen in the rest
			// test.
			check(() => { }, eTimeChange.Rest, 0, 5);
			check(() => { }, eTimeChange.City, 0, 10);
			check(() => Stats.players[0].condition = eCondition.Sick, eTimeChange.Rest, -3, 5);
			// Three members are killed and the last is knocked to 0. The leader now loses 2, and
			// the last member stays at 0, either passed out or dead.
			check(() => { for (int i = 1; i < 4; i++) Stats.players[i].Kill(); Stats.players[4].ChangeHealth(-50); }, eTimeChange.Normal, -2, -50);
			Assert.Contains(Stats.players[4].condition, new[] { eCondition.PassedOut, eCondition.Dead });
		}
	}

	[Fact]
	public void FoodAndFuelUseByRations()
	{
		using (Run run = new Run().Wait(5))
		{
			Party();
			// A null result means the food was enough and there is nothing to report.
			Assert.Null(Stats.IncrementFood());
			Assert.Equal(90, Stats.Food);	// medium: 2 a member
			Stats.SetRationLarge();
			Stats.players[1].Kill();
			Stats.players[2].ChangeHealth(-100);
			Stats.Baby = true;
			Stats.IncrementFood();
			Assert.Equal(90 - 12 - 1 - 1, Stats.Food);	// large: 3 a living member, 1 more for the passed out, 1 for the baby
			Stats.SetRationSmall();
			Stats.Food = 3;
			// On small rations, 3 food runs out on the first call. The second call drops the baby
			// and clears its flag.
			Assert.Equal("You are out of food. Try scavenging for more.", Stats.IncrementFood());
			Assert.Equal("You weren't able to feed the baby any longer.", Stats.IncrementFood());
			Assert.False(Stats.Baby);
			Stats.Fuel = 0.25f;
			// The last 0.25 fuel is used up with a message. A second call at 0 stays at 0 and
			// returns null.
			Assert.Equal("You are out of fuel. Try trading for more.", Stats.IncrementFuel());
			Assert.Equal(new object[] { 0f, null }, new object[] { Stats.Fuel, Stats.IncrementFuel() });
		}
	}

	[Fact]
	public void CarWearsByPaceUntilItBreaks()
	{
		using (Run run = Road(() => Stats.Distance = 100))
		{
			// Each tuple gives a pace with the least and most wear expected on one call.
			foreach (var pace in new[] { Tuple.Create(ePace.Slow, 0, 2), Tuple.Create(ePace.Normal, 1, 4), Tuple.Create(ePace.Fast, 2, 6) })
			{
				typeof(Stats).GetMethod("SetPace" + pace.Item1).Invoke(null, null);
				// Wear is checked with the car moving at the pace's speed. At MoveSpeed 0 below,
				// it wears nothing.
				GPS.Instance.MoveSpeed = Stats.PaceSpeed();
				// Thirty tries, each from 50 health, since the loss may vary within the pace's
				// range.
				for (int i = 0; i < 30; i++)
				{
					Stats.CarHealth = 50;
					Stats.IncrementCarHealth();
					Assert.InRange(50 - Stats.CarHealth, pace.Item2, pace.Item3);
				}
			}
			GPS.Instance.MoveSpeed = 0;
			Stats.CarHealth = 50;
			Stats.IncrementCarHealth();
			Assert.Equal(50, Stats.CarHealth);	// standing still wears nothing
			GPS.Instance.MoveSpeed = 60;
			// At 2 health one call breaks the car and returns the message. The next call returns
			// an empty result.
			Stats.CarHealth = 2;
			Assert.Contains("The station wagon has broke down. Repair it with scrap.", Stats.IncrementCarHealth());
			Assert.Empty(Stats.IncrementCarHealth());
		}
	}

	// with one companion left and him passed over, the pick falls to the leader; a new game's empty car slots are logged; the map's
	// progress to the first landmark at the road's start
	[Fact]
	public void LastCompanionPassedOverEmptySlotsLoggedAndProgressAtTheStart()
	{
		using (Run run = Road(() => { for (int i = 2; i < 5; i++) Stats.players[i].Kill(); }))
		{
			// The pick runs on a worker thread with a five-second limit, so a pick that never ends
			// fails the test instead of hanging it.
			Task<PartyMember> pick = Task.Run(() => Stats.RandomPartyMember(ref Stats.players[1]));
			Assert.True(pick.Wait(5000), "the pick never ends");
			Assert.Same(Stats.players[0], pick.Result);
			Assert.Null(Stats.FrontCarPart);
			// A new game's car has no front part. This call must log the empty slot without
			// throwing.
			Stats.LogCarStatus("Car", "Start");
			Assert.Equal(new object[] { 0, 0f }, new object[] { Stats.Distance, GPS.Instance.PercentToLandmark() });
		}
	}

	[Fact]
	public void MemberPassesOutRecoversAndGetsOverSickness()
	{
		// A standalone member, with no game needed.
		PartyMember bo = new PartyMember { playerName = "Bo", health = 30 };
		// Healing is capped at 100 and returns no message.
		Assert.Null(bo.ChangeHealth(200));
		Assert.Equal(100, bo.health);
		// Losing 150 takes health to 0 rather than below, and the member passes out.
		Assert.Equal("Bo has passed out.", bo.ChangeHealth(-150));
		Assert.Equal(new object[] { 0, eCondition.PassedOut }, new object[] { bo.health, bo.condition });
		// A sickness term still left makes the member come to as Sick rather than Healthy.
		bo.sicknessTerm = 2;
		bo.ChangeHealth(10);
		Assert.Equal(eCondition.Sick, bo.condition);	// comes to, still sick
		bo.sickness = "the flu";
		// With two days left, the first tick returns null. The second ends the sickness and resets
		// the condition, name and term.
		Assert.Null(bo.TickSickness());
		Assert.Equal("Bo has recovered from the flu.", bo.TickSickness());
		Assert.Equal(new object[] { eCondition.Healthy, "", 0 }, new object[] { bo.condition, bo.sickness, bo.sicknessTerm });
		bo.Kill();
		// A dead member takes no healing, stays at 0 and returns no message.
		Assert.Null(bo.ChangeHealth(50));
		Assert.Equal(new object[] { 0, eCondition.Dead }, new object[] { bo.health, bo.condition });
	}
}
