/*
 * Tests the title screen's side features through clicks and direct calls on static managers. Title
 * sets AchievementManager's private static field _Inst to null before each Run, so achievements
 * are read from storage again. Passing a finished Run's DataDir to Title starts a second run on
 * the same files; that is how the tests check what was saved. Tests that set static flags such as
 * Stats.Endless, Stats.Baby or IAPManager.TestAnswersPaid set them back themselves, because static
 * state outlives a Run.
 */
using System.Linq;
using Xunit;

// Title-side meta jobs: settings, journal, high scores, achievements, endless loadout, expansion store, skull bounties
public class MetaTests
{
	// a new run of the program at the title; the achievement store starts unread, as in a new process
	static Run Title(string dir = null)
	{
		// The field is static, so SetValue takes null as its target; the second null is the value
		// stored. If the field is not found, GetField returns null and this line throws.
		typeof(AchievementManager).GetField("_Inst", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
		// With no dir the Run picks its own folder, and tests read it back from DataDir.
		Run run = new Run(dataDir: dir);
		run.Wait(100);
		return run;
	}

	[Fact]
	public void SettingsAreKeptInPlayerPrefsAcrossRuns()
	{
		string dir;
		using (Run run = Title())
		{
			dir = run.DataDir;
			// One click each turns Twitter to Disabled and the controls to Mouse Only. The second
			// run then finds all three settings kept.
			run.Click("Options").Click("Twitter").Click("Controls").Do("type MusicVolume 0.4").Click("Done");
		}
		using (Run run = Title(dir))
		{
			string screen = run.Click("Options").Show();
			Assert.Contains("Options/TwitterText: Disabled", screen);
			Assert.Contains("Options/ControlText: Mouse Only", screen);
			Assert.Contains("Options/MusicVolume: Music [slider 0.4]", screen);
			run.Click("Done");
			Assert.Contains("Buttons/NewGame: New Game [button]", run.Show());
		}
	}

	[Fact]
	public void ResetAllDataClearsTheSaveAchievementsSkullsAndHighScores()
	{
		string dir;
		using (Run run = Title())
		{
			dir = run.DataDir;
			// Every kind of data the reset must clear is filled first: a savegame, a high score,
			// an achievement's progress, an earned skull and a grave.
			Stats.ResetForNewGame();
			Stats.NewHighScore("Ann", 500);
			AchievementManager.UpdateAchievementProgress(AchievementManager.EAchievementNames.ACH_FatCat, 1);
			SkullInfo.Instance.List[3].bEarned = true;
			SkullInfo.Instance.Save();
			Stats.NewPlayer("Ann");
			Stats.MyGrave = "Here lies&n&Ann";
			Stats.MyGraveDistance = 30;
			Stats.SaveGrave();
			Assert.True(Stats.HasSavegame());
			// After the reset Twitter reads Enabled again, so the reset also undoes the settings
			// change.
			run.Click("Options").Click("Twitter").Click("ResetAllData").Wait(100);
			Assert.False(Stats.HasSavegame());
			// The party is null, the grave distance 0 and the grave text empty.
			Assert.Equal(new object[] { null, 0, "" }, new object[] { Stats.players, Stats.MyGraveDistance, Stats.MyGrave });
			Assert.Equal(0, AchievementManager.GetAchievementProgress(AchievementManager.EAchievementNames.ACH_FatCat));
			Assert.Equal(0, SkullInfo.Instance.GetSkullCount());
			Assert.Contains("Continue: Continue [button] [off]", run.Show());
			Assert.Contains("Options/TwitterText: Enabled", run.Click("Options").Show());
		}
		// A new run on the same folder shows the reset reached the stored files, not only memory.
		using (Run run = Title(dir))
		{
			Assert.Equal(0, AchievementManager.GetAchievementProgress(AchievementManager.EAchievementNames.ACH_FatCat));
			Assert.Equal(0, SkullInfo.Instance.GetSkullCount());
			Assert.Contains("Continue: Continue [button] [off]", run.Show());
			Stats.LoadHighScores();
			Assert.Equal(0, Stats.HighScores[0]);
		}
	}

	[Fact]
	public void MusicStoppedByAFadePlaysAgainWhenAskedFor()
	{
		using (Run run = Title())
		{
			UnityEngine.AudioClip track = new UnityEngine.AudioClip();
			AudioManager.Instance.PlayMusic(track);
			AudioManager.Instance.StopMusic();
			run.Wait(150);
			// The 150 frames let the fade finish and stop the music. PlayMusic must then start it
			// again.
			Assert.False(AudioManager.Instance.music.isPlaying);
			AudioManager.Instance.PlayMusic(track);
			Assert.True(AudioManager.Instance.music.isPlaying);
		}
	}

	[Fact]
	public void JournalShowsThePageOfEachButton()
	{
		using (Run run = Title())
		{
			run.Click("Extras").Click("Journal").Click("Button3");
			Assert.Contains("JournalPage/Text: The world has gone to shit!", run.Show());
			run.Click("JournalPage/Back").Click("Button6");
			Assert.Contains("JournalPage/Text: You will need to scavenge for scrap", run.Show());
		}
	}

	[Fact]
	public void HighScoreScreenShowsBothTablesAndGoesBack()
	{
		using (Run run = Title())
		{
			Stats.NewHighScore("Ann", 300);
			Stats.NewEndlessScore("Bo", 70);
			string screen = run.Click("Extras").Click("HighScores").Show();
			Assert.Contains("HighScore/General/Name1: Ann", screen);
			Assert.Contains("HighScore/General/Score1: 300", screen);
			Assert.Contains("HighScore/Endless/Name1: Bo", screen);
			Assert.Contains("HighScore/Endless/Score1: 70", screen);
			// The high-score screen replaces the title panels, and Back brings them back.
			Assert.DoesNotContain("TitlePanelManager", screen);
			screen = run.Click("HighScore/Back").Show();
			Assert.Contains("Extras/HighScores: High Scores [button]", screen);
			Assert.DoesNotContain("HighScore/", screen);
		}
	}

	[Fact]
	public void HighScoresAreOrderedTiesGoFirstAndOnlyTenAreKept()
	{
		using (Run run = Title())
		{
			// Eleven scores are entered and ten are kept, so A's 100 drops out. Among equal scores
			// the later one goes first: D comes before B at 300, and E6 before E0 to E5 at 150.
			// The endless table is separate, holding F's 10 and then zeros.
			Stats.NewHighScore("A", 100);
			Stats.NewHighScore("B", 300);
			Stats.NewHighScore("C", 200);
			Stats.NewHighScore("D", 300);
			for (int i = 0; i < 7; i++)
				Stats.NewHighScore("E" + i, 150);
			Stats.NewEndlessScore("F", 10);
			Stats.LoadHighScores();
			Assert.Equal(new[] { 300, 300, 200, 150, 150, 150, 150, 150, 150, 150 }, Stats.HighScores);
			Assert.Equal(new[] { "D", "B", "C", "E6" }, Stats.HighNames.Take(4).ToArray());
			Assert.Equal(10, Stats.EndlessHighScores[0]);
			Assert.Equal(0, Stats.EndlessHighScores[1]);
		}
	}

	[Fact]
	public void AchievementListOpensBeforeAnyGameAndShowsAChevy()
	{
		using (Run run = Title())
		{
			string screen = run.Click("Extras").Click("Achievements").Show();
			// There are 28 achievements, each shown as a chevy button, and none is earned before
			// any game.
			Assert.Contains("Achievements/Earned: Earned: 0/28", screen);
			Assert.Equal(28, screen.Split('\n').Count(l => l.Contains("Chevys/ChevyButton(Clone)")));
			// The first chevy button opens Grave Robber's popup, and Close removes it.
			screen = run.Click("ChevyButton(Clone)").Show();
			Assert.Contains("AchievementMenuPopup(Clone)/Name: Grave Robber", screen);
			Assert.Contains("AchievementMenuPopup(Clone)/Description: Visit 10 roadside graves.", screen);
			Assert.DoesNotContain("AchievementMenuPopup(Clone)/Close", run.Click("Close").Show());
		}
	}

	[Fact]
	public void AchievementProgressAndUnlockAreKeptAcrossARestart()
	{
		string dir;
		using (Run run = Title())
		{
			dir = run.DataDir;
			// Four increments earn The Loner. Its popup shows a frame later and is gone after 150
			// frames. One increment of Fording is a progress of 0.1, checked after the restart to
			// 6 decimal places.
			for (int i = 0; i < 4; i++)
				Achievements.Instance.IncrementAchievement(AchievementManager.EAchievementNames.ACH_TheLoner);
			Achievements.Instance.IncrementAchievement(AchievementManager.EAchievementNames.ACH_Fording);
			Assert.Contains("AchievementPopup(Clone)/Name: The Loner", run.Wait(1).Show());
			Assert.DoesNotContain("AchievementPopup", run.Wait(150).Show());
		}
		using (Run run = Title(dir))
		{
			Assert.Equal(0.1, AchievementManager.GetAchievementProgress(AchievementManager.EAchievementNames.ACH_Fording), 6);
			Assert.Contains("Achievements/Earned: Earned: 1/28", run.Click("Extras").Click("Achievements").Show());
			// a new game resets The Loner's progress, but not once it is earned, and an earned one shows no popup again
			run.Click("Achievements/Back").Click("Extras/Back").Click("NewGame");
			// Starting a new game leaves the earned Loner's progress at about 1, and one more
			// increment shows no popup.
			Assert.True(AchievementManager.GetAchievementProgress(AchievementManager.EAchievementNames.ACH_TheLoner) > 0.99);
			Achievements.Instance.IncrementAchievement(AchievementManager.EAchievementNames.ACH_TheLoner);
			Assert.DoesNotContain("AchievementPopup", run.Wait(1).Show());
		}
	}

	[Fact]
	public void EndlessLoadoutTurnsOnModifiersSavesThemAndGoesOnToTheParty()
	{
		using (Run run = Title())
		{
			// Endless sets Stats.Endless. Modifier0 starts off but open, while Modifier2 is locked
			// until 1 skull bounty is earned.
			string screen = run.Click("Endless").Show();
			Assert.True(Stats.Endless);
			Assert.Contains("LoadoutPanel/Modifier0: Deep Sleeper: Off (-10% score) - Rest heals more. [button]", screen);
			Assert.Contains("LoadoutPanel/Modifier2: Fortitude: needs 1 skull bounties [button] [off]", screen);
			run.Click("Modifier0").Click("Go");
			// The modifiers that are on are saved as their names, each followed by a comma.
			Assert.Equal("Deep Sleeper,", PreviewLabs.PlayerPrefs.GetString("Modifiers"));
			Assert.True(EndlessModifiers.Instance.CheckModifierOn("Deep Sleeper"));
			Assert.False(Stats.Baby);
			Assert.Contains("NamePanel/Title: Name your party", run.Show());
			run.Do("type Name1 Ann", "type Name2 Bo", "type Name3 Cy", "type Name4 Di", "type Name5 Ed").Click("Tutorial").Wait(40);	// endless never enters the tutorial
			Assert.Equal(new object[] { "Inventory", Stats.eTutorialState.TUT_Done, "" }, new object[] { UnityEngine.Application.loadedLevelName, Stats.TutorialState, Stats.CurrentCombat });
			// Stats.Endless is static, so it is set back for later tests.
			Stats.Endless = false;
		}
	}

	[Fact]
	public void LoadoutModifiersOpenWithEarnedBountiesAndBabyOnBoardBringsTheBaby()
	{
		using (Run run = Title())
		{
			// Ten earned skulls open every modifier, so no [off] remains.
			for (int i = 0; i < 10; i++)
				SkullInfo.Instance.List[i].bEarned = true;
			run.Click("Endless");
			Assert.DoesNotContain("[off]", run.Show());
			// Modifier4 is clicked twice and ends as it was, so only Baby On Board is saved.
			run.Click("Modifier5").Click("Modifier4").Click("Modifier4").Click("Go");
			Assert.True(Stats.Baby);
			Assert.Equal("Baby On Board,", PreviewLabs.PlayerPrefs.GetString("Modifiers"));
			// Turning it off only in memory and then calling LoadEndless shows the saved string
			// turns it back on.
			EndlessModifiers.Instance.List[5].bOn = false;
			Stats.LoadEndless();
			Assert.True(EndlessModifiers.Instance.CheckModifierOn("Baby On Board"));
			Assert.False(EndlessModifiers.Instance.CheckModifierOn("No Fording"));
			Stats.Endless = Stats.Baby = false;
		}
	}

	[Fact]
	public void ExpansionStoreAnswersUnpaidAndClosesItsPopup()
	{
		using (Run run = Title())
		{
			Assert.Contains("Buttons/Endless: Endless Mode [button]", run.Show());
			run.Click("Extras").Click("GetExpansion");
			// An unpaid answer closes the popup without setting Christmas.
			Assert.False(TitlePanel.Instance.storePopup.active);
			Assert.False(PreviewLabs.PlayerPrefs.GetBool("Christmas"));
			Assert.Contains("Extras/GetExpansion: Get Expansion [button]", run.Show());
		}
	}

	[Fact]
	public void APaidExpansionIsSavedAndReturnsToTheTitle()
	{
		using (Run run = Title())
		{
			// The flag is static and is cleared in finally, so later tests get the unpaid answer
			// even if the click throws.
			IAPManager.TestAnswersPaid = true;
			try
			{
				run.Click("Extras").Click("GetExpansion");
			}
			finally
			{
				IAPManager.TestAnswersPaid = false;
			}
			Assert.True(PreviewLabs.PlayerPrefs.GetBool("Christmas"));
			Assert.False(TitlePanel.Instance.storePopup.active);
			Assert.Contains("Buttons/Endless: Endless Mode [button]", run.Show());
		}
	}

	[Fact]
	public void SkullBountyIsEarnedWithAPopupReplacedAndKept()
	{
		string dir;
		using (Run run = Title())
		{
			dir = run.DataDir;
			Stats.Endless = true;
			// At 199 of 200 the screen shows the progress. One more increment earns the bounty,
			// brings up its popup and leaves Kill_Bandits in ActiveSkulls[4].
			SkullInfo.Instance.Increment(eSkull.Kill_Zombies, 199);
			string screen = run.Click("Extras").Click("Skulls").Show();
			Assert.Contains("Skulls/Description: Kill 200 zombies", screen);
			Assert.Contains("Skulls/Progress: Progress: 199/200", screen);
			SkullInfo.Instance.Increment(eSkull.Kill_Zombies);
			Assert.Contains("SkullPopup(Clone)/Text: Kill 200 zombies", run.Wait(1).Show());
			Assert.Equal(eSkull.Kill_Bandits, SkullInfo.Instance.ActiveSkulls[4].type);
			Stats.Endless = false;
		}
		using (Run run = Title(dir))
		{
			string screen = run.Click("Extras").Click("Skulls").Show();
			// After the restart the earned skull is still counted, and the screen shows the
			// crawler bounty.
			Assert.Contains("Skulls/Earned: Skulls Earned: 1", screen);
			Assert.Contains("Skulls/Description: Kill 25 crawlers", screen);
		}
	}

	// a skull string saved when the list was shorter: the skulls it holds are read and the active ones still chosen
	[Fact]
	public void SkullsSavedFromAShorterListStillLoad()
	{
		string dir;
		using (Run run = Title())
		{
			dir = run.DataDir;
			PreviewLabs.PlayerPrefs.SetString("SkullString", "0,0,0,0,0,11");
			// Flush writes the prefs out, so the second Run on the same folder reads the string.
			PreviewLabs.PlayerPrefs.Flush();
		}
		using (Run run = Title(dir))
		{
			// From this string, two skulls count as earned and ActiveSkulls[2] holds Kill_Fat.
			Assert.Equal(2, SkullInfo.Instance.GetSkullCount());
			Assert.Equal(eSkull.Kill_Fat, SkullInfo.Instance.ActiveSkulls[2].type);
		}
	}

	[Fact]
	public void SkullProgressCountsOnlyInEndless()
	{
		using (Run run = Title())
		{
			Stats.Endless = false;
			// Outside endless even 500 kills give no progress and no skull.
			SkullInfo.Instance.Increment(eSkull.Kill_Zombies, 500);
			Assert.Equal(0, SkullInfo.Instance.ActiveSkulls[0].progress);
			Assert.Equal(0, SkullInfo.Instance.GetSkullCount());
			Stats.Endless = true;
			// Set writes the crawler bounty's progress into slot 1, and ResetProgress on Kill_Fat
			// leaves that slot at 7.
			SkullInfo.Instance.Set(eSkull.Kill_Crawlers, 7);
			SkullInfo.Instance.ResetProgress(eSkull.Kill_Fat);
			Assert.Equal(7, SkullInfo.Instance.ActiveSkulls[1].progress);
			Stats.Endless = false;
		}
	}
}
