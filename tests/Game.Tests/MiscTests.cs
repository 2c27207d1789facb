// Credits, the driving game "Fuck", the Restart scene and the development build's debug tools (J46-J49).
using UnityEngine;
using Xunit;

public class MiscTests
{
	static Vector3 Car
	{
		get { return CarControls.Instance.transform.position; }
	}

	// J46
	[Fact]
	public void CreditsCountTheZombiesRunOverAndSkipToTitle()
	{
		using (Run run = new Run("Credits"))
		{
			GameManager.bKilled = true;
			run.Wait(2400);
			Credits credits = GameObject.Find("Credits").GetComponent<Credits>();
			Assert.True(credits.killCount > 0);
			string screen = run.Show();
			Assert.Contains("Credits/CreditTitle: Special Thanks", screen);
			Assert.Contains("Credits/Kills/Count: " + credits.killCount, screen);
			run.Click("Skip").Wait(15);
			Assert.Equal("Title", Application.loadedLevelName);
			Assert.False(GameManager.bKilled);
		}
	}

	// J47
	[Fact]
	public void DrivingWestLoadsTheNextZoneAndAStarvingMemberDies()
	{
		using (Run run = new Run("Fuck"))
		{
			run.Do("key A hold").Wait(760);
			Assert.True(Car.x < -1000);
			Assert.NotNull(GameObject.Find("Zone2"));
			Assert.Null(GameObject.Find("Zone3"));
			Assert.NotEmpty(EngineHost.Objects.FindAll(o => o.name == "Explosion(Clone)"));
			Assert.Equal(6, FuckSpawner.Instance.activeZombies.Count + FuckSpawner.Instance.zombieQueue.Count);

			FuckStats.Instance.food = 0;
			FuckStats.Instance.dudeHealth[0] = 10;
			run.Wait(100);
			Assert.Equal("DEAD", FuckStats.Instance.dudeText[0].Text);
			Assert.Equal("Ann is dead.", FuckStats.Instance.eventText.Text);
			Assert.Equal(1, FuckStats.Instance.deadCounter);
		}
	}

	// J48
	[Fact]
	public void RestartClearsEverythingAndGoesToTitle()
	{
		using (Run run = new Run(debug: true))
		{
			run.Wait(100).Click("Debug").Click("Restart").Wait(60);
			Assert.Equal("Title", Application.loadedLevelName);
			Assert.Null(GameObject.Find("Core"));
			Assert.Contains("NewGame: New Game [button]", run.Show());
		}
	}

	// J49
	[Fact]
	public void DebugMenuSetsFoodAndLoadsCredits()
	{
		using (Run run = new Run(debug: true))
		{
			run.Wait(100).Click("Debug").Do("type StatField 321").Click("SetFood");
			Assert.Equal(321, Stats.Food);
			run.Click("LoadCredits").Wait(20);
			Assert.Equal("Credits", Application.loadedLevelName);
			Assert.DoesNotContain("DebugMenu", run.Show());
		}
	}
}
