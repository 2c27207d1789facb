using UnityEngine;
using Xunit;

public class TownTests
{
	// a booted game with a fresh party of five, as the title's new game leaves it, and some supplies
	static Run Game(int seed = 1)
	{
		Run run = new Run(seed: seed).Wait(5);
		AchievementManager.Init();
		Stats.ClearSaveGame();
		foreach (string name in new[] { "Ann", "Bo", "Cy", "Di", "Ed" })
			Stats.NewPlayer(name);
		Stats.Money = 200;
		Stats.Ammo = 100;
		Stats.Food = 100;
		Stats.Save();
		return run;
	}

	static Run Level(Run run, string level)
	{
		GameManager.Transition(level);
		return run.Wait(15);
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
		FordingState horde = GameObject.Find("FordingState").GetComponent<FordingState>();
		horde.hordeSize = eHordeSize.Massive;
		horde.hordeDisposition = eHordeDisposition.Ravenous;
		return run;
	}

	// A massive ravenous horde: sneaking passes only on a roll under 0.2; the overrun (roll 0.86 here) costs three supplies, car
	// health (40 x the miss) and a life, and the popup lists every loss, the one that emptied the stock too.
	[Fact]
	public void FordingOddsAndTheOverrun()
	{
		using (Run run = Horde(Game(seed: 3)))
		{
			Stats.Medkit = 1;
			run.Click("Sneak").Wait(200);
			string popup = run.Session.Find<BTButton>("Okay").Text;
			Assert.StartsWith("You were overrun by the horde.", popup);
			Assert.Equal(0, Stats.Medkit);
			Assert.Contains("\n1 medkit\n" + (100 - Stats.Ammo) + " ammo\n" + (100 - Stats.Food) + " food", popup);
			Assert.Equal(100 - (int)(40 * (0.86498666f - 0.2f)), Stats.CarHealth);
			Assert.Contains("Bo was dragged from the station wagon", popup);
			Assert.Equal(eCondition.Dead, Stats.players[1].condition);
		}
	}
}
