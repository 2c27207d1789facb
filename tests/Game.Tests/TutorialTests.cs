using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The tutorial played from New Game, each step handing on to the next, until the game is a normal one on the road
public class TutorialTests
{
	// the player's shot at the nearest live zombie: a drag from the middle of the screen toward it, and let go
	static void ShootNearest(Run run)
	{
		Vector3 me = GameObject.Find("Player").transform.position;
		Zombie zombie = ((Zombie[])Object.FindSceneObjectsOfType(typeof(Zombie))).Where(z => !z.bIsDead).OrderBy(z => (z.transform.position - me).sqrMagnitude).FirstOrDefault();
		// With no live zombie left, no shot is taken this round.
		if (zombie == null)
			return;
		Vector3 d = zombie.transform.position - me;
		d.Normalize();
		// The drag ends 40 pixels from the middle toward the zombie; a zombie straight to the
		// right gives "520 320", one straight above gives "480 360".
		string to = (480 + (int)(d.x * 40)) + " " + (320 + (int)(d.y * 40));
		run.Do("mouse 480 320 down", "mouse " + to + " move", "mouse " + to + " up");
	}

	[Fact]
	public void TheTutorialRunsFromTheFirstFightToANormalGame()
	{
		using (Run run = new Run())
		{
			run.Wait(100).Click("NewGame");
			run.Do("type Name1 Ann", "type Name2 Bo", "type Name3 Cy", "type Name4 Di", "type Name5 Ed");
			run.Click("Easy").Click("Tutorial").Wait(20);

			// the first fight: one zombie, two more, then six more that Clements shoots alone; then back to the title
			List<int> steps = new List<int> { Stats.TutorialState };
			// The loop ends when the fight leaves Combat, or after 600 rounds.
			for (int i = 0; i < 600 && Application.loadedLevelName == "Combat"; i++)
			{
				// From step 7 on Clements shoots alone, so the player stops shooting.
				if (Stats.TutorialState < 7)
					ShootNearest(run);
				run.Wait(5);
				// Each state is recorded once, when it changes, not every round.
				if (steps.Last() != Stats.TutorialState)
					steps.Add(Stats.TutorialState);
			}
			Assert.Equal(new[] { 2, 3, 4, 5, 7, 8 }, steps.ToArray());	// 3 and 5: the step is done, the next zombie not yet due
			Assert.True(Stats.bTutorial);
			Assert.Equal(0, Stats.Ammo);	// tutorial shots take no ammo, and none below zero
			Assert.Equal("Title", Application.loadedLevelName);

			// the ferry: walk to the far side with Clements
			run.Wait(100).Click("Continue").Click("TutorialPanel1/Next").Wait(20);
			Assert.Equal(Stats.eTutorialState.TUT_FerryIntro2, Stats.TutorialState);
			for (int i = 0; i < 60 && Application.loadedLevelName == "Combat"; i++)
				run.Do("key D hold", "wait 40", "key D up", i % 4 < 2 ? "key W hold" : "key S hold", "wait 15", "key W up", "key S up");
			Assert.Equal(Stats.eTutorialState.TUT_FerryStart, Stats.TutorialState);
			Assert.Equal("Clements", Stats.players[1].playerName);

			// the road: the broken arm, dysentery and the bite, then back to the title
			run.Wait(100).Click("Continue").Click("TutorialPanel2/Next");
			for (int i = 0; i < 40 && Stats.TutorialState != Stats.eTutorialState.TUT_ResourceIntro; i++)
			{
				run.Wait(30);
				// A road popup has to be dismissed before the road goes on.
				if (run.Show().Contains("RoadPopup(Clone)/Message"))
					run.Click("Message");
			}
			Assert.True(Stats.players[1].infected);
			run.Wait(60);
			Assert.Equal("Title", Application.loadedLevelName);

			// supplies, then putting Clements down ends the tutorial on the road
			run.Wait(100).Click("Continue").Click("TutorialPanel3/Next").Wait(20);
			// Ten Fuel, then eight Food; the final check expects exactly 10 Fuel.
			for (int i = 0; i < 18; i++)
				run.Click((i < 10 ? "Fuel" : "Food") + "/Plus");
			run.Click("OK").Wait(100).Click("Continue").Click("TutorialPanel4/Next").Wait(350);
			string screen = run.Show();
			Assert.DoesNotContain("Ammo", screen);
			Assert.DoesNotContain("CantDoIt", screen);
			run.Do("mouse 200 300 down", "mouse 700 280 move", "mouse 700 280 up").Wait(120);
			Assert.Contains("PutDown/KillText: Ann put down Clements.", run.Show());
			run.Click("Done").Wait(30);
			Assert.Equal("Road", Application.loadedLevelName);
			Assert.False(Stats.bTutorial);
			Assert.Equal("Bo", Stats.players[1].playerName);
			Assert.True(Stats.players.Skip(1).All(p => p.health == 100 && p.condition == eCondition.Healthy && !p.infected));	// the party restored
			Assert.Equal(10, Stats.Fuel);
		}
	}
}
