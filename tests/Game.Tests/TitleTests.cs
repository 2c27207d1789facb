/*
 * Drives the title screen through Run and checks the static Stats and GameManager state each click
 * leaves behind. NewGame boots a title, names the party Ann to Ed and picks a difficulty; the
 * tests then choose the tutorial or skip it. The save tests share one data folder between two
 * Runs. The first Run writes the save, then in-memory values are reset. A second Run on the same
 * folder presses Continue, so every asserted value must come back from disk.
 */
using UnityEngine;
using Xunit;

public class TitleTests
{
	/// <summary>
	/// Returns the Run just after the difficulty click, so each caller chooses Tutorial or
	/// SkipTutorial itself. If a NewGamePopup with a Yes button is on screen, it is confirmed so
	/// that the naming panel is reached.
	/// </summary>
	static Run NewGame(string difficulty, string dataDir = null)
	{
		Run run = new Run(dataDir: dataDir);
		run.Wait(100).Click("NewGame");
		if (run.Show().Contains("NewGamePopup/Yes"))
			run.Click("Yes");
		run.Do("type Name1 Ann", "type Name2 Bo", "type Name3 Cy", "type Name4 Di", "type Name5 Ed");
		return run.Click(difficulty);
	}

	// presses Continue on a freshly loaded Title
	static void Continue(Run run)
	{
		// The 100-frame wait lets the title's buttons become active first, and the 2 frames after
		// the click let the load begin.
		run.Wait(100).Click("Continue");
		run.Wait(2);
	}

	[Fact]
	public void NewGameNamesThePartyAndGoesToSuppliesOrTheTutorial()
	{
		using (Run run = NewGame("Medium"))
		{
			run.Click("SkipTutorial").Wait(20);
			Assert.Equal("Inventory", Application.loadedLevelName);
			Assert.Contains("ResourceManager/Hours: 12", run.Show());	// the supply hours follow the difficulty
			Assert.Equal(new[] { "Ann", "Bo", "Cy", "Di", "Ed" }, System.Array.ConvertAll(Stats.players, p => p.playerName));
			// Medium is stored as difficulty 2.
			Assert.Equal(2, Stats.Difficulty);
			Assert.Equal(Stats.eTutorialState.TUT_Done, Stats.TutorialState);
		}
		using (Run run = NewGame("Easy"))
		{
			run.Click("Tutorial").Wait(20);
			Assert.Equal("Combat", Application.loadedLevelName);
			Assert.True(Stats.bTutorial);
			Assert.Equal(Stats.eTutorialState.TUT_RestStart, Stats.TutorialState);
			Assert.Equal("TutorialDefendTemplate", Stats.CurrentCombat);
		}
	}

	[Fact]
	public void SuppliesAreSpentWrittenAndSavedThenTheRoadLoads()
	{
		using (Run run = NewGame("Hard"))
		{
			run.Click("SkipTutorial").Wait(20);
			Assert.Contains("ResourceManager/Hours: 8", run.Show());
			// On Hard the eight supply hours are spent one per Plus click, eight clicks in all.
			// The test asserts that OK is still off before each of them.
			foreach (string bar in new[] { "Fuel", "Food", "Food", "Ammo", "Ammo", "Ammo", "Money", "Money" })
			{
				Assert.Contains("OK: OK [button] [off]", run.Show());
				run.Click(bar + "/Plus");
			}
			string screen = run.Show();
			Assert.Contains("Bars/Food/Number: 40", screen);
			Assert.Contains("Bars/Fuel/Plus: + [button] [off]", screen);
			// Ammo/Minus gives back an hour, which Medkit/Plus then spends before OK is pressed.
			run.Click("Ammo/Minus").Click("Medkit/Plus").Click("OK").Wait(20);
			Assert.Equal("Road", Application.loadedLevelName);
			// Fuel is zeroed before Load, so the 1 asserted next can only come from the saved
			// file.
			Stats.Fuel = 0;
			Stats.Load();
			Assert.Equal(new float[] { 1, 40, 1, 40, 40, 10 }, new float[] { Stats.Fuel, Stats.Food, Stats.Medkit, Stats.Ammo, Stats.Money, Stats.Scrap });
			Assert.False(Stats.bTutorial);
			Assert.False(Stats.NoMoney || Stats.NoFood);
		}
	}

	[Fact]
	public void ContinueResumesTheSavedGame()
	{
		string dir;
		Stats.CurrentCombat = "ScavengeTemplate";	// an earlier game of this run was left in a fight
		using (Run run = NewGame("Easy"))
		{
			dir = run.DataDir;
			run.Click("SkipTutorial").Wait(20);
			// Eleven clicks against a cap of ten show that the extra click is ignored.
			for (int i = 0; i < 11; i++)
				run.Click("Fuel/Plus");
			Assert.Contains("Bars/Fuel/Number: 10", run.Show());	// ten of a kind at most
			for (int i = 0; i < 8; i++)
				run.Click("Food/Plus");
			run.Click("OK").Wait(20);
			Stats.Distance = 300;
			// From full health, this change is read back as 70 after loading.
			Stats.players[2].ChangeHealth(-30);
			Stats.players[3].Kill();
			Stats.Save();
		}
		// Clearing the party and distance in memory makes the assertions below depend on what
		// Continue reads from the save.
		for (int i = 0; i < Stats.players.Length; i++)
			Stats.players[i] = new PartyMember();
		Stats.Distance = 0;
		using (Run run = new Run(dataDir: dir))
		{
			Continue(run);
			run.Wait(20);
			Assert.Equal("Road", Application.loadedLevelName);
			Assert.Equal(300, Stats.Distance);
			Assert.Equal(new[] { "Ann", "Bo", "Cy", "Di", "Ed" }, System.Array.ConvertAll(Stats.players, p => p.playerName));
			Assert.Equal(new object[] { 70, eCondition.Dead }, new object[] { Stats.players[2].health, Stats.players[3].condition });
			Assert.Equal(10, Stats.Fuel);
		}
	}

	[Fact]
	public void QuitEndsTheRun()
	{
		using (Run run = new Run())
		{
			run.Wait(100).Click("Quit");
			// Quit ends the session instead of loading a level.
			Assert.True(run.Session.Ended);
		}
	}

	// the tutorial's steps as Continue resumes them from the save, and the title-side step each leads to
	[Fact]
	public void ContinueResumesEachTutorialStep()
	{
		string dir;
		using (Run run = NewGame("Easy"))
		{
			dir = run.DataDir;
			run.Click("Tutorial").Wait(20);
		}
		// Each call opens a new Run on the shared folder and rewrites the saved tutorial step,
		// plus an optional edit, before pressing Continue. Every block therefore starts from that
		// step on disk.
		System.Func<int, System.Action, Run> resume = (state, edit) =>
		{
			Run run = new Run(dataDir: dir);
			Stats.Load();
			Stats.TutorialState = state;
			if (edit != null)
				edit();
			Stats.Save();
			Continue(run);
			return run;
		};

		// A save at the end of the scavenge step resumes on the naming panel at the rest step.
		using (Run run = resume(Stats.eTutorialState.TUT_ScavengeEnd, null))
		{
			Assert.Contains("NamePanel/Tutorial: Play Tutorial [button]", run.Show());
			Assert.Equal(Stats.eTutorialState.TUT_RestStart, Stats.TutorialState);
			run.Click("Tutorial").Wait(20);
			Assert.Equal("Combat", Application.loadedLevelName);
			Assert.Equal("Ann", Stats.players[0].playerName);
		}
		using (Run run = resume(Stats.eTutorialState.TUT_FerryIntro, null))
		{
			run.Click("TutorialPanel1/Next").Wait(20);
			Assert.Equal("Combat", Application.loadedLevelName);
			Assert.Equal(Stats.eTutorialState.TUT_FerryIntro2, Stats.TutorialState);
			Assert.Equal("TutorialTravelTemplate", Stats.CurrentCombat);
		}
		using (Run run = resume(Stats.eTutorialState.TUT_FerryIntro2, null))
		{
			run.Wait(20);
			Assert.Equal("Combat", Application.loadedLevelName);
		}
		// The edit leaves member 1 dead and infected; Continue restores him and moves on to the
		// ferry start.
		using (Run run = resume(Stats.eTutorialState.TUT_FerryReset, () => { Stats.players[1].Kill(); Stats.players[1].infected = true; }))
		{
			Assert.Equal(Stats.eTutorialState.TUT_FerryStart, Stats.TutorialState);
			Assert.Equal(eCondition.Healthy, Stats.players[1].condition);
			Assert.False(Stats.players[1].infected);
			run.Click("TutorialPanel2/Next").Wait(20);
			Assert.Equal("Road", Application.loadedLevelName);
		}
		using (Run run = resume(Stats.eTutorialState.TUT_ResourceStart, null))
		{
			Assert.Equal(Stats.eTutorialState.TUT_ResourceIntro, Stats.TutorialState);
			run.Click("TutorialPanel3/Next").Wait(20);
			// Ten medkit clicks followed by eight food clicks; only the medkit count of 10 is
			// checked.
			for (int i = 0; i < 18; i++)
				run.Click((i < 10 ? "Medkit" : "Food") + "/Plus");
			run.Click("OK").Wait(20);
			Assert.Equal("Title", Application.loadedLevelName);
			Assert.True(Stats.bTutorial);
			Assert.Equal(Stats.eTutorialState.TUT_ResourceEnd, Stats.TutorialState);
			Assert.Equal(10, Stats.Medkit);
		}
		using (Run run = resume(Stats.eTutorialState.TUT_ResourceEnd, null))
		{
			run.Click("TutorialPanel4/Next").Wait(20);
			Assert.Equal("CloseEncounter", Application.loadedLevelName);
			Assert.Same(Stats.players[1], GameManager.TargetPlayer);
			Assert.Equal("PutDownTemplate", Stats.CurrentCombat);
		}
	}

	[Fact]
	public void AClearedSaveCannotBeContinued()
	{
		string dir;
		using (Run run = NewGame("Easy"))
		{
			dir = run.DataDir;
			// After the save is cleared, a later Run in the same folder finds nothing to continue,
			// so the Continue button is off.
			Stats.ClearSaveGame();
		}
		using (Run run = new Run(dataDir: dir))
		{
			run.Wait(100);
			Assert.Contains("Continue: Continue [button] [off]", run.Show());
		}
	}
}
