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
			Stats.Distance = 540;	// at a river (the road's GPS puts a party at the start, 0, back to driving)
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
}
