// Test helper: a game run through the host's own builders and frame loop, with its save folder in a temp directory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

// one test at a time (the engine and the game's state are static), always in the same order
[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("ByName", "Game.Tests")]
[assembly: TestCaseOrderer("ByName", "Game.Tests")]

/// <summary>
/// Orders by display name with ordinal comparison, so runs share one fixed order that does not
/// depend on culture; tests share static state, so the order matters.
/// </summary>
public class ByName : ITestCollectionOrderer, ITestCaseOrderer
{
	public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> collections)
	{
		return collections.OrderBy(c => c.DisplayName, StringComparer.Ordinal);
	}

	public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> cases) where T : ITestCase
	{
		return cases.OrderBy(c => c.DisplayName, StringComparer.Ordinal);
	}
}

public class Run : IDisposable
{
	public StringWriter Output = new StringWriter();
	public Session Session;
	string dir;

	public Run(string level = "GameInitializer", int seed = 1, bool debug = false, string dataDir = null)
	{
		// Each Run gets its own new folder unless dataDir is given; passing an earlier Run's
		// DataDir lets a new boot read that run's save.
		dir = dataDir ?? Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
		GameManager.StartOver();	// as a new process: the game-over check is armed, and no party yet
		// Five empty slots, so no party carries over from an earlier test.
		Stats.players = new PartyMember[5];
		Session = new Session(Output, seed, debug);
		Session.Start(level);
	}

	public string DataDir { get { return dir; } }

	// a new party of five, as the title's naming panel leaves it
	public static void NewParty()
	{
		Stats.ClearSaveGame();
		foreach (string name in new[] { "Ann", "Bo", "Cy", "Di", "Ed" })
			Stats.NewPlayer(name);
	}

	public string Show()
	{
		return Session.Show();
	}

	public Run Do(params string[] commands)
	{
		foreach (string c in commands)
			Session.Run(c);
		return this;
	}

	public Run Click(string name)
	{
		// The screen dump shows what was on screen when the button was missing; the frame after
		// the click lets it take effect before the next step.
		Assert.True(Session.Click(name), "no active button " + name + "\n" + Show());
		Session.Frame();
		return this;
	}

	public Run Wait(int frames)
	{
		Session.Wait(frames);
		return this;
	}

	public void Dispose()
	{
		// Only the variable is cleared; the folder's files stay, which is what a later Run with
		// the same dataDir continues from.
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", null);
	}
}
