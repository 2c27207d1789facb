// Credits, the driving game "Fuck", the Restart scene and the development build's debug tools.
using UnityEngine;
using Xunit;

public class MiscTests
{
	static Vector3 Car
	{
		get { return CarControls.Instance.transform.position; }
	}

	[Fact]
	public void CreditsCountTheZombiesRunOverAndSkipToTitle()
	{
		using (Run run = new Run("Credits"))
		{
			// Set before the first frame. The Skip click later must reset it to false on the way
			// back to Title.
			GameManager.bKilled = true;
			Assert.DoesNotContain("Skip", run.Show());	// Skip comes with the special thanks
			// After 2400 steps the credits have rolled on to the special thanks, so the Skip
			// button is shown and the kill count must be above zero.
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

	[Fact]
	public void DrivingWestLoadsTheNextZoneAndAStarvingMemberDies()
	{
		using (Run run = new Run("Fuck"))
		{
			// Holding A drives west for 760 steps. By then the car is past x = -1000, Zone2 is
			// loaded but Zone3 is not, an explosion clone exists, and six zombies are active or
			// queued.
			run.Do("key A hold").Wait(760);
			Assert.True(Car.x < -1000);
			Assert.NotNull(GameObject.Find("Zone2"));
			Assert.Null(GameObject.Find("Zone3"));
			Assert.NotEmpty(EngineHost.Objects.FindAll(o => o.name == "Explosion(Clone)"));
			Assert.Equal(6, FuckSpawner.Instance.activeZombies.Count + FuckSpawner.Instance.zombieQueue.Count);

			// With food at zero and the first member at 10 health, starvation kills that member
			// within 100 steps. The event text names the member, and the death counter goes to 1.
			FuckStats.Instance.food = 0;
			FuckStats.Instance.dudeHealth[0] = 10;
			run.Wait(100);
			Assert.Equal("DEAD", FuckStats.Instance.dudeText[0].Text);
			Assert.Equal("Ann is dead.", FuckStats.Instance.eventText.Text);
			Assert.Equal(1, FuckStats.Instance.deadCounter);
		}
	}

	[Fact]
	public void RestartClearsEverythingAndGoesToTitle()
	{
		using (Run run = new Run(debug: true))
		{
			// This reference is held across the Restart. Unity's null check then shows that the
			// old Core was destroyed and that a new one exists.
			GameObject core = GameObject.Find("Core");
			run.Wait(100).Click("Debug").Click("Restart").Wait(65);
			Assert.Equal("Title", Application.loadedLevelName);
			Assert.True(core == null && GameObject.Find("Core") != null);
			Assert.Contains("Options/ResetAllData: Reset All Data [button]", run.Click("Options").Show());
			Assert.Contains("DebugMenu/Close: Close [button]", run.Click("Done").Click("Debug").Show());
			// The party is rebuilt from the title screen after the restart. It starts at hour 18,
			// which shows that no earlier game's time survived.
			run.Click("Close").Click("NewGame").Do("type Name1 Ann", "type Name2 Bo", "type Name3 Cy", "type Name4 Di", "type Name5 Ed").Click("Easy").Click("SkipTutorial").Wait(40);
			Assert.Contains("ResourceManager/Hours: 18", run.Show());
		}
	}

	[Fact]
	public void DebugMenuSetsFoodAndLoadsCredits()
	{
		using (Run run = new Run(debug: true))
		{
			// The non-numeric entry is tried first, and only the numeric 321 ends up in Food.
			run.Wait(100).Click("Debug").Do("type StatField abc").Click("SetFood").Do("type StatField 321").Click("SetFood");
			Assert.Equal(321, Stats.Food);
			run.Click("LoadCredits").Wait(20);
			Assert.Equal("Credits", Application.loadedLevelName);
			Assert.DoesNotContain("DebugMenu", run.Show());
		}
	}

	[Fact]
	public void CreditsFastForwardToggleAndMouseSteering()
	{
		using (Run run = new Run("Credits"))
		{
			Stats.MouseOnly = true;
			// MouseOnly is set before the scene's first steps run, and it is set back to false at
			// the end so later tests steer by keys.
			run.Wait(2);
			Credits credits = GameObject.Find("Credits").GetComponent<Credits>();
			// At normal speed the background moves at 200. The first FastForward click sets FF to
			// 1 and halves the speed to 100, and the second click sets FF to 2.
			Assert.Equal(200f, credits.bg.speed);
			run.Click("FastForward");
			Assert.Equal(1f, credits.FF);
			Assert.Equal(100f, credits.bg.speed);
			// With MouseOnly on, clicking the road at screen y 500 pulls the car up past local y
			// 25 within 30 steps.
			run.Do("mouse 480 500 move").Click("Road").Wait(30);
			Assert.True(credits.car.transform.localPosition.y > 25);
			run.Click("FastForward");
			Assert.Equal(2f, credits.FF);
			Stats.MouseOnly = false;
		}
	}

	[Fact]
	public void WaterBlowsUpTheCarRetryStartsOverAndQuitGoesToTheBootScene()
	{
		using (Run run = new Run("Fuck"))
		{
			// Holding the mouse at (900, 300) steers the car into water for 150 steps. The car
			// object is disabled and GAME OVER is shown.
			run.Do("mouse 900 300 down").Wait(150);
			Assert.False(CarControls.Instance.gameObject.active);
			Assert.Equal("GAME OVER", FuckStats.Instance.eventText.Text);
			// Retry brings the car back within two steps with the death counter at 0, and it
			// removes the Retry button.
			run.Do("mouse 900 300 up").Click("Retry").Wait(2);
			Assert.True(CarControls.Instance.gameObject.active);
			Assert.Equal(0, FuckStats.Instance.deadCounter);
			Assert.DoesNotContain("Retry", run.Show());
			run.Click("Quit").Wait(120);
			Assert.Equal("Title", Application.loadedLevelName);
			Assert.NotNull(CoreStuff.Instance);
		}
	}

	[Fact]
	public void AfterTheSafeHavenDCWins()
	{
		using (Run run = new Run("Fuck", debug: true))
		{
			// U only works in a debug build. It jumps to the safe haven: the reverse flag is set,
			// food is above 400, and the next goal is to drive back.
			run.Do("key U");
			Assert.True(FuckSpawner.Instance.bReverse);
			Assert.True(FuckStats.Instance.food > 400);
			Assert.Contains("SafeHaven: You made it to the safe haven! Now drive back to DC.", run.Show());
			Assert.Null(GameObject.Find("Title"));
			// Driving west for 45 steps and then east for 90 steps on the reversed road reaches
			// the Win object.
			run.Do("key A hold").Wait(45).Do("key A up", "key D hold").Wait(90);
			Assert.NotNull(GameObject.Find("Win"));
		}
	}

	[Fact]
	public void ACarStuckOnItsRoofIsPutBackAndSomeoneBreaksAnArm()
	{
		using (Run run = new Run("Fuck"))
		{
			// The car is turned upside down. For the first 30 steps it lies on its roof at y 2.5
			// and is not counted as on the floor.
			CarControls.Instance.transform.rotation = Quaternion.Euler(0, 0, 180);
			run.Wait(30);
			Assert.Equal(180f, Mathf.Round(CarControls.Instance.transform.rotation.eulerAngles.z));
			Assert.Equal(2.5f, Car.y, 2);
			Assert.False(CarControls.Instance.bOnFloor);
			// After 40 more steps it is turned upright and lifted above y 50. One member, found by
			// the BROKEN ARM label, drops to 80 health.
			run.Wait(40);
			Assert.Equal(0f, CarControls.Instance.transform.rotation.eulerAngles.z);
			Assert.True(Car.y > 50);
			int hurt = System.Array.FindIndex(FuckStats.Instance.dudeText, t => t.Text == "BROKEN ARM");
			Assert.Equal(80, FuckStats.Instance.dudeHealth[hurt]);
		}
	}

	[Fact]
	public void DrivingGameDebugKeysOnlyInADevelopmentBuild()
	{
		using (Run run = new Run("Fuck"))
		{
			// Without debug both keys are ignored, so reverse stays off and the car stays at its
			// start, x = -20.
			run.Do("key U", "key Alpha0");
			Assert.False(FuckSpawner.Instance.bReverse);
			Assert.Equal(-20f, Car.x);
		}
		using (Run run = new Run("Fuck", debug: true))
		{
			// In a debug build Alpha0 moves the car to x = -19500. Zone19 is then loaded, and
			// Zone16 is already gone.
			run.Do("key Alpha0");
			Assert.Equal(-19500f, Car.x);
			Assert.NotNull(GameObject.Find("Zone19"));
			Assert.Null(GameObject.Find("Zone16"));
		}
	}

	[Fact]
	public void DebugMenuPartyAndCarCommands()
	{
		using (Run run = new Run(debug: true))
		{
			run.Wait(5);
			// NewParty gives five members, so the p2 button selects players[1].
			Run.NewParty();
			run.Do("key Y");
			Assert.Contains("DebugMenu/Close: Close [button]", run.Show());
			run.Click("p2").Do("type PartyField 40").Click("SetHealth");
			Assert.Contains("DebugMenu/Selected: Bo", run.Show());
			Assert.Equal(40, Stats.players[1].health);
			run.Click("Infect");
			Assert.True(Stats.players[1].infected);
			run.Click("Kill");
			Assert.Equal(eCondition.Dead, Stats.players[1].condition);
			// Selecting the car sends the same SetHealth entry to car health instead of a member.
			run.Click("car").Do("type PartyField 55").Click("SetHealth");
			Assert.Equal(55, Stats.CarHealth);
			run.Click("Close");
			Assert.DoesNotContain("DebugMenu", run.Show());
		}
	}

	[Fact]
	public void ReleaseBuildKeepsTheDebugMenuShut()
	{
		using (Run run = new Run())
		{
			run.Wait(100).Do("key Y");
			// In a release build neither the Y key nor a direct OpenDebug call shows the menu or
			// its Debug button.
			GameManager.OpenDebug();
			string screen = run.Show();
			Assert.DoesNotContain("DebugMenu", screen);
			Assert.DoesNotContain("Debug: Debug", screen);
		}
	}

	[Fact]
	public void GameManagerDebugKeysBringBackTheTitleCountAnAchievementAndWipeThePrefs()
	{
		using (Run run = new Run(debug: true))
		{
			// Q in a debug build brings the title panel back from the Extras screen.
			run.Wait(100).Click("Extras").Do("key Q");
			Assert.Contains("3_TitlePanel/Buttons/NewGame: New Game [button]", run.Show());
			AchievementManager.Init();
			double before = AchievementManager.GetAchievementProgress(AchievementManager.EAchievementNames.ACH_TheLoner);
			run.Do("key K");
			Assert.True(AchievementManager.GetAchievementProgress(AchievementManager.EAchievementNames.ACH_TheLoner) > before);
			// J resets achievement progress. Clearing the cached instance on the next line makes
			// the zero come from the saved data rather than from memory.
			run.Do("key J");
			typeof(AchievementManager).GetField("_Inst", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);	// read back from the save
			Assert.Equal(0, AchievementManager.GetAchievementProgress(AchievementManager.EAchievementNames.ACH_TheLoner));
			// The scratch key proves that X wipes every stored pref, not only the game's own keys.
			PreviewLabs.PlayerPrefs.SetInt("Scratch", 1);
			run.Do("key X");
			Assert.False(PreviewLabs.PlayerPrefs.HasKey("Scratch"));
		}
	}
}
