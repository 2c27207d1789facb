using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class TownTests
{
	// a booted game with a fresh party of five, as the title's new game leaves it, and some supplies
	static Run Game(int seed = 1)
	{
		Run run = new Run(seed: seed).Wait(5);
		AchievementManager.Init();
		Run.NewParty();
		Stats.Money = 200;
		Stats.Ammo = 100;
		Stats.Food = 100;
		// Saved so that later Load calls and level loads see this party and these supplies.
		Stats.Save();
		return run;
	}

	static Run Level(Run run, string level)
	{
		GameManager.Transition(level);
		return run.Wait(15);
	}

	// arriving by car at the town at this distance (Pittsburgh 260 is a city, the Ohio River 540 is not), past its splash
	static Run Town(int distance, int seed = 1)
	{
		Run run = Game(seed);
		Stats.Distance = distance;
		// State 1 is arrival: loading Road shows the town's splash, makes its market and sets the
		// state to 2.
		Stats.LocationState = 1;
		Stats.Save();
		Level(run, "Road");
		return run.Click("Continue").Wait(15);
	}

	[Fact]
	public void ArrivalMakesTheMarketOnceThenTheTownMenu()
	{
		using (Run run = Game())
		{
			Stats.Distance = 260;
			Stats.LocationState = 1;
			Level(run, "Road");
			Assert.Contains("CityPanel/Location: Pittsburgh", run.Show());
			Assert.Equal(2, Stats.LocationState);
			Assert.Equal(2, Market.Jobs.Count);
			int fuel = Market.valueFuel;
			run.Click("Continue").Wait(15);
			string screen = run.Show();
			Assert.Contains("Tabs/Back: Leave [button]", screen);
			Assert.Contains("TownPanel/AutoShop: Auto Shop [button]", screen);
			Assert.DoesNotContain("CombatTrainer", screen);
			// The price is zeroed so the equality proves the reload brought back the first
			// market's price instead of leaving the in-memory value.
			Market.valueFuel = 0;
			Application.LoadLevel("Road");	// back in town from a fight or a reload: the same market
			run.Wait(15);
			Assert.Equal(fuel, Market.valueFuel);
		}
		using (Run run = Town(540))
		{
			Assert.Single(Market.Jobs);
			Assert.Contains("TownPanel/CombatTrainer: Combat Trainer [button]", run.Show());
		}
		// At 5700 the arrival opens a fight, not the town menu.
		using (Run run = Town(5700))
		{
			Assert.Equal("Combat", Application.loadedLevelName);
			Assert.Equal("CollectTemplate", Stats.CurrentCombat);
		}
	}

	[Fact]
	public void BuyTwoLotsOfAmmo()
	{
		using (Run run = Town(260))
		{
			int stock = Market.supplyAmmo;
			run.Click("Market").Click("Ammo").Click("Plus");
			// The box starts at one lot, so one Plus makes two lots of 20 ammo (100 becomes 140)
			// at two lot prices.
			Assert.Contains("BuyBox/Cost: Cost: $" + Market.valueAmmo * 2, run.Show());
			run.Click("Buy");
			Assert.Equal(140, Stats.Ammo);
			Assert.Equal(200 - 2 * Market.valueAmmo, Stats.Money);
			Assert.Equal(stock - 40, Market.supplyAmmo);
			Assert.Contains("BuyPanel/Money: Your Money: $" + Stats.Money, run.Show());
		}
	}

	[Fact]
	public void SellFoodForAThirdOfItsPrice()
	{
		using (Run run = Town(260))
		{
			run.Click("Market").Click("SellTab").Click("Food").Click("Plus").Click("Plus").Click("Sell");
			Assert.Equal(70, Stats.Food);
			// Two Plus clicks sell three lots of 10 food (100 becomes 70), each paying valueFood /
			// 3 rounded down; for example, a price of 14 pays 4 a lot, 12 in all.
			Assert.Equal(200 + 3 * (Market.valueFood / 3), Stats.Money);
		}
	}

	// a job launches its fight; back in town after it, the jobs board pays
	[Fact]
	public void JobLaunchesItsFightAndPaysOnTheNextVisit()
	{
		using (Run run = Town(260))
		{
			Market.Job job = Market.Jobs[0];
			run.Click("Jobs");
			Assert.StartsWith("Job1: " + job.title, run.Show().Split("JobsPanel/")[1]);
			run.Click("Job1").Wait(15);
			Assert.Equal("Combat", Application.loadedLevelName);
			Assert.Equal("Shootout", job.combat);
			Assert.Equal(3, job.difficulty);
			Assert.Equal("HardShootoutTemplate", Stats.CurrentCombat);
			Assert.Single(Market.Jobs);
			int had = Stats.GetResource(job.payment);
			GameManager.Transition("Road");	// the fight's end (FinishCombatScreen.Finish)
			run.Wait(15).Click("Continue").Wait(15).Click("Jobs");
			Assert.Equal(had + job.amount, Stats.GetResource(job.payment));
			Assert.Contains("JobPopup(Clone)/Message: You earned " + job.amount + " " + Stats.GetResourceString(job.payment, job.amount) + ".", run.Show());
			// Once the job has paid, the job resource goes back to Random.
			Assert.Equal(eResource.Random, Market.JobResource);
		}
	}

	[Fact]
	public void AutoShopRepairsTheCar()
	{
		using (Run run = Town(260))
		{
			Stats.CarHealth = 50;
			run.Click("AutoShop").Click("Repairs");
			Assert.Contains("RepairAutoShopPanel/Message: Pay $" + Market.valueRepairs + " to repair the station wagon?", run.Show());
			run.Click("Repair");
			// A repair adds 20 health, and 30 with the Toolchest. From 90 it stops at 100; three
			// repairs cost three times valueRepairs.
			Assert.Equal(70, Stats.CarHealth);
			Assert.Equal(200 - Market.valueRepairs, Stats.Money);
			Stats.GiveCarUpgrade(Stats.GetCarUpgrade("Toolchest"));
			Stats.CarHealth = 50;
			run.Click("Repair");
			Assert.Equal(80, Stats.CarHealth);
			Stats.CarHealth = 90;
			run.Click("Repair");
			Assert.Equal(new[] { 100, 200 - 3 * Market.valueRepairs }, new[] { Stats.CarHealth, Stats.Money });
			Assert.Contains("RepairAutoShopPanel/Repair: Repair [button] [off]", run.Show());	// nothing left to repair
		}
	}

	// a town outside the cities, on the forest's stretch of the road (the Colorado River, 3600), shows the forest
	[Fact]
	public void TownOnTheForestRoadShowsTheForest()
	{
		using (Run run = Town(3600))
		{
			TownPanel town = run.Session.Find<TownPanel>("TownPanel");
			Assert.Equal(new[] { false, true }, new[] { town.city.active, town.forest.active });
		}
	}

	// the shop's upgrade for an empty slot is bought and fitted; one for a taken slot shows the part it replaces
	[Fact]
	public void AutoShopUpgradeBoughtAndFitted()
	{
		using (Run run = Town(260))
		{
			CarUp part = Market.carUpgrade;
			run.Click("AutoShop").Click("Upgrade");
			Assert.Contains("CarUpgradePanel/NewPart/Name: " + part.name, run.Show());
			run.Click("Buy");
			Assert.Same(part, Stats.GetEquippedCarUpgrade(part.slot));
			Assert.Equal(200 - Market.valueUpgrade, Stats.Money);
			Assert.Null(Market.carUpgrade);
			Assert.Contains("AutoShopPanel/Upgrade: Upgrade [button] [off]", run.Show());
			// Another part for the same slot, so that the shop shows the replace view with the
			// fitted part.
			Market.carUpgrade = System.Array.Find(CarUpgrades.Instance.List, p => p.slot == part.slot && p != part);
			run.Click("Back").Click("AutoShop").Click("Upgrade");
			string screen = run.Show();
			Assert.Contains("ReplacePart/NewName: " + Market.carUpgrade.name, screen);
			Assert.Contains("ReplacePart/OldName: " + part.name, screen);
		}
	}

	// outside the cities a trainer teaches the market's technique for $80; it shows among those learned and is saved
	[Fact]
	public void CombatTechniqueLearned()
	{
		using (Run run = Town(540))
		{
			CombatTech tech = Market.combatTech;
			run.Click("CombatTrainer");
			Assert.Contains("CombatTrainerPanel/Technique/Name: " + tech.name, run.Show());
			run.Click("Tech1");
			Assert.True(CombatTraining.Instance.CheckCombatTechOn(tech.name));
			// 200 less the trainer's 80.
			Assert.Equal(120, Stats.Money);
			Assert.Contains("CombatTrainerPanel/Offer: \"There is nothing new I can teach you.\"", run.Show());
			run.Click("Back").Click("SuppliesTab").Click("CombatTraining").Click("Tech1");
			Assert.Contains("CombatTrainingPanel/Info/Description: " + tech.description, run.Show());
			// Cleared so that only the saved state can turn it back on.
			tech.bOn = false;
			CombatTraining.Instance.Load();
			Assert.True(tech.bOn);
		}
	}

	[Fact]
	public void TradeTalkAndTownSupplies()
	{
		using (Run run = Town(260, seed: 5))
		{
			run.Click("TradeButton");
			// Seed 5 makes this exact offer; 100 ammo less 48 leaves 52.
			Assert.Contains("TradePanel/Offer: A survivor has 2 of their fuel to offer for 48 of your ammo. Will you trade?", run.Show());
			run.Click("Yes");
			Assert.Equal(2, Stats.Fuel);
			Assert.Equal(52, Stats.Ammo);
			Assert.False(Stats.NoTrade);
			Assert.Contains("TradePanel/No: Done [button]", run.Show());
			run.Click("No").Click("Talk");
			Assert.Contains(run.Session.Find<SpriteText>("TalkPanel/Talk").Text, run.Session.Find<TalkPanel>("TalkPanel").lore);	// someone met, telling lore
			run.Click("Back").Click("SuppliesTab");
			string screen = run.Show();
			Assert.Contains("SuppliesPanel/Time: Time: 12 p.m.", screen);
			Assert.Contains("SuppliesPanel/ZombieActivity: Zombie Activity: Low", screen);
			string[] lines = run.Session.Find<SpriteText>("SuppliesPanel/Numbers").Text.Split('\n');
			Assert.Equal(new[] { "2", "0", "100", "0", "52", "0", "0", "0", "200" }, lines.Select(l => Regex.Match(l, @"\d+$").Value));
			Assert.Equal(2, lines.Select(l => Regex.Replace(l, @"\d+$", "")).Distinct().Count());	// one colour for what has run out, another for the rest
		}
	}

	[Fact]
	public void FordCrossedBySneakingWithTheNinjaMuffler()
	{
		using (Run run = Game())
		{
			Stats.GiveCarUpgrade(Stats.GetCarUpgrade("Ninja Muffler"));
			Stats.Distance = 540;	// the Ohio River
			Level(run, "Fording");
			Assert.Contains("Sneak: Automatically sneak through [button]", run.Show());
			run.Click("Sneak").Wait(320);
			Assert.Contains("Okay: Your Ninja Muffler got you silently through the horde. [button]", run.Show());
			run.Click("Okay").Wait(15);
			Assert.Equal("Road", Application.loadedLevelName);
			Assert.Equal(4, Stats.LocationState);
		}
	}

	[Fact]
	public void CarPartFoundOnTheRoadReplacesTheFittedOne()
	{
		using (Run run = Game())
		{
			Stats.AttemptGiveCarUpgrade(Stats.GetCarUpgrade("Radio"));
			Stats.AttemptGiveCarUpgrade(Stats.GetCarUpgrade("GPS"));
			Assert.Equal("Radio", Stats.MiscCarPart.name);
			Level(run, "CarPartSelect");
			string screen = run.Show();
			Assert.Contains("CarPartSelect/NewName: GPS", screen);
			Assert.Contains("CarPartSelect/OldName: Radio", screen);
			run.Click("NewPart").Wait(15);
			Assert.Equal("GPS", Stats.MiscCarPart.name);
			Assert.Null(GameManager.tempCarUpgrade);
			Assert.Equal("Road", Application.loadedLevelName);
		}
	}

	static Run Horde(Run run)
	{
		Level(run, "Fording");
		// The horde is set after the level loads, because the FordingState object exists only in
		// that level.
		FordingState horde = GameObject.Find("FordingState").GetComponent<FordingState>();
		horde.hordeSize = eHordeSize.Massive;
		horde.hordeDisposition = eHordeDisposition.Ravenous;
		return run;
	}

	// A massive ravenous horde: sneaking passes only on a roll under 0.2; the overrun (roll 0.86 here) costs three supplies, car
	// health (40 x the miss) and a life, and the popup lists every loss, the one that emptied the stock too. Chainsaw Windows fight through it.
	[Fact]
	public void FordingOddsAndTheOverrun()
	{
		using (Run run = Horde(Game(seed: 3)))
		{
			// A single medkit, so the overrun empties it and the popup must still list it.
			Stats.Medkit = 1;
			run.Click("Sneak").Wait(200);
			string popup = run.Session.Find<BTButton>("Okay").Text;
			Assert.StartsWith("You were overrun by the horde.", popup);
			Assert.Equal(0, Stats.Medkit);
			// Ammo and food losses are random, so they are worked out from what is left of the
			// 100.
			Assert.Contains("\n1 medkit\n" + (100 - Stats.Ammo) + " ammo\n" + (100 - Stats.Food) + " food", popup);
			// 40 x (0.86498666 - 0.2) = 26.6, truncated to 26, leaves 74 car health.
			Assert.Equal(100 - (int)(40 * (0.86498666f - 0.2f)), Stats.CarHealth);
			Assert.Contains("Bo was dragged from the station wagon", popup);
			Assert.Equal(eCondition.Dead, Stats.players[1].condition);
		}
		using (Run run = Horde(Game(seed: 3)))
		{
			Stats.GiveCarUpgrade(Stats.GetCarUpgrade("Chainsaw Windows"));
			run.Click("Fight").Wait(320);
			Assert.Equal("Your Chainsaw Windows kept the horde at bay as you fought your way through.", run.Session.Find<BTButton>("Okay").Text);
			Assert.Equal(100, Stats.CarHealth);
		}
	}

	// the buy price grows with the distance in whole steps (integer division): x1 in the first half of the road, x2 in the second, x3 at
	// Safe Haven; in endless x1 up to 5700 miles, then x2; +-20%, ammo by 20 and food by 10; repairs cost 5 scrap; selling pays a third
	[Fact]
	public void MarketPricesByDistanceAndSellValue()
	{
		using (Run run = Town(260))
		{
			foreach (int distance in new[] { 0, 2849, 2850, 5700 })
				foreach (bool endless in new[] { false, true })
					for (int i = 0; i < 10; i++)
					{
						Stats.Distance = distance;
						Stats.Endless = endless;
						Market.GenerateMarket();
						// Integer division runs before conversion. At 2849, 2 x 2849 / 5700 = 0
						// (x1). At 2850 it is 1 (x2). At 5700 it is 2 (x3), and in endless mode
						// 5700 / 5700 = 1 (x2).
						float mod = 1 + (endless ? distance / 5700 : 2 * distance / 5700);
						Assert.InRange(Market.valueFuel, (int)(15 * mod * 0.8f), (int)(15 * mod * 1.2f));
						// Price per lot of 20; at x1 it ranges from (int)9.6 = 9 to (int)14.4 =
						// 14.
						Assert.InRange(Market.valueAmmo, (int)(0.6f * mod * 0.8f * 20), (int)(0.6f * mod * 1.2f * 20));
						Assert.InRange(Market.valueFood, (int)(0.5f * mod * 0.8f * 10), (int)(0.5f * mod * 1.2f * 10));
						Assert.InRange(Market.valueRepairs, (int)(Market.valueScrap * 5 * 0.8f), (int)(Market.valueScrap * 5 * 1.2f));
						Assert.Equal(0, Market.supplyAmmo % 20);
						Assert.Equal(0, Market.supplyFood % 10);
					}
			Stats.Endless = false;
			Market.valueMedkit = 31;
			Market.valueAmmo = 17;
			// Sell value is a third of the price, rounded down: 31 pays 10 each, 20 for two. 17
			// pays 5, and money sells for nothing.
			Assert.Equal(20, Market.SellValue(eResource.Medkit, 2));
			Assert.Equal(5, Market.SellValue(eResource.Ammo));
			Assert.Equal(0, Market.SellValue(eResource.Money, 5));
		}
	}

	// the parts the game's code checks by name: the garden grows food by the hour, the radio now and then lifts someone's health,
	// the sno-cone machine halves hunger while trading
	[Fact]
	public void UpgradeEffectsInStats()
	{
		using (Run run = Game())
		{
			// Without the garden an hour leaves food at 100; with it each hour adds 1.
			Stats.IncrementTime();
			Assert.Equal(100, Stats.Food);
			Stats.GiveCarUpgrade(Stats.GetCarUpgrade("EZ Grow Garden"));
			Stats.IncrementTime();
			Assert.Equal(101, Stats.Food);
			foreach (PartyMember p in Stats.players)
				p.health = 50;
			// Thirty hours without the radio leave everyone at 50, so the 70 below comes from the
			// radio.
			for (int i = 0; i < 30; i++)
				Stats.IncrementTime();
			Assert.All(Stats.players, p => Assert.Equal(50, p.health));
			Stats.GiveCarUpgrade(Stats.GetCarUpgrade("Radio"));
			for (int i = 0; i < 30; i++)
				Stats.IncrementTime();
			Assert.Contains(Stats.players, p => p.health == 70);
			Stats.Food = 0;
			foreach (PartyMember p in Stats.players)
				p.health = 50;
			// With no food, a trade step costs Bo 4 health; with the machine it costs 2 (46
			// becomes 44).
			Stats.IncrementHealth(eTimeChange.Trade);
			Assert.Equal(46, Stats.players[1].health);
			Stats.GiveCarUpgrade(Stats.GetCarUpgrade("Sno-Cone Machine"));
			Stats.IncrementHealth(eTimeChange.Trade);
			Assert.Equal(44, Stats.players[1].health);
		}
	}
}
