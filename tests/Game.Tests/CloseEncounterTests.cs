/*
 * Plays the CloseEncounter scene the way the game reaches it. Launch starts a new game from the
 * title, then sets the party, the ammo, the conversation to return to and the targeted party
 * member on the static Stats and GameManager, and calls Stats.LaunchCombat. Shoot turns a wanted
 * world point into a slingshot drag, and Head and Zombie look up the zombie for aiming and
 * animation checks. Each test then checks the ammo spent, the party's health and conditions, the
 * scene reached, and, in most tests, that Stats.CurrentCombat was cleared.
 */
using UnityEngine;
using Xunit;

// The CloseEncounter scene (zombie, hostage, put-down): launched as the game launches it, played with the slingshot drag.
public class CloseEncounterTests
{
	// a new game with a party of five and 10 ammo, then the template launched as a road event, the put-down panel or a POI would
	static Run Launch(Stats.CombatTemplate template, string convGoTo = "", int seed = 1, int target = 1, System.Action setup = null)
	{
		// The seed goes to Run; ZombieHitElsewhereKeepsComingAndBitesTheLeader relies on seeds 1
		// and 2 giving a crawling and a walking zombie.
		Run run = new Run(seed: seed);
		run.Wait(100).Click("NewGame");
		// These values are set after NewGame's click and before LaunchCombat, so the fight starts
		// with five members, Ann at index 0 as the leader, and exactly 10 ammo.
		Stats.bTutorial = false;
		foreach (string name in new[] { "Ann", "Bo", "Cy", "Di", "Ed" })
			Stats.NewPlayer(name);
		Stats.Ammo = 10;
		GameManager.convGoTo = convGoTo;
		// Index 1 (Bo) is the default target; the hostage test uses 2 (Cy) and the put-down test
		// uses 3 (Di), which are the names that appear in KillText.
		GameManager.TargetPlayer = Stats.players[target];
		if (setup != null)
			setup();
		Stats.LaunchCombat(template);
		run.Wait(15);
		Assert.Equal("CloseEncounter", Application.loadedLevelName);
		return run;
	}

	// drags so that the shot from the gun at (300, 0) flies through the world point (x, y)
	static Run Shoot(Run run, float x, float y, int wait = 40)
	{
		// The drag runs from (200, 300) to (500 - x, 300 - y), so the pull is (300 - x, -y), the
		// exact reverse of the gun-to-target vector. For example, the target (400, 20) gives a
		// drag end of (100, 280).
		string to = (200 + 300 - x) + " " + (300 - y);
		// The default 40 frames let a shot land; callers pass 90 or 120 when a result panel must
		// appear as well.
		return run.Do("mouse 200 300 down", "mouse " + to + " move", "mouse " + to + " up").Wait(wait);
	}

	static Vector3 Head()
	{
		// Find returns the first object named Head; in the hostage template that is the hostage's
		// head.
		return GameObject.Find("Head").transform.position;
	}

	static PackedSprite Zombie()
	{
		// The zombie's sprite is the PackedSprite on the head's parent, so GetCurAnim reports the
		// whole zombie's animation.
		return GameObject.Find("Head").transform.parent.GetComponent<PackedSprite>();
	}

	[Fact]
	public void ZombieHeadshotKillsItAndGoesBackToThePointOfInterest()
	{
		using (Run run = Launch(Stats.CombatTemplate.CloseEncounterTemplate(), "2b", 2))	// POI 2a's "Help him"
		{
			Assert.Contains("ZombieEncounter/Ammo: Ammo: 10", run.Show());
			Assert.NotNull(GameObject.Find("Zombie"));	// walking
			// The aim is 15 units right of the head's centre. One shot leaves 9 ammo and switches
			// the zombie to its Die animation.
			Shoot(run, Head().x + 15, Head().y, 30);
			Assert.Equal(9, Stats.Ammo);
			Assert.Equal("Die", Zombie().GetCurAnim().name);
			// After 100 frames the conversation goes on in the POI ("Thanks man"), the leader
			// keeps full health and no combat stays saved.
			run.Wait(100);
			Assert.Equal("PointOfInterest", Application.loadedLevelName);
			Assert.Contains("Thanks man", run.Show());
			Assert.Equal(100, Stats.players[0].health);
			Assert.Equal("", Stats.CurrentCombat);
		}
	}

	[Fact]
	public void ZombieHitElsewhereKeepsComingAndBitesTheLeader()
	{
		foreach (int seed in new[] { 1, 2 })	// crawling and walking
			using (Run run = Launch(Stats.CombatTemplate.CloseEncounterTemplate(), "2b", seed))
			{
				Vector3 head = Head();
				// A point 70 below the head is a body hit. It costs ammo, but the zombie lives and
				// its head is then at a larger x, toward the gun.
				Shoot(run, head.x + 15, head.y - 70);
				Assert.Equal(9, Stats.Ammo);
				Assert.True(Head().x > head.x);
				Shoot(run, Head().x + 15, Head().y - 70);
				Assert.Equal(8, Stats.Ammo);
				// After 600 frames the bite has cost the leader 25 health (100 to 75), and the
				// Road is loaded with convGoTo emptied.
				run.Wait(600);
				Assert.Equal("Road", Application.loadedLevelName);	// bitten during a POI conversation: the conversation is dropped
				Assert.Equal("", GameManager.convGoTo);
				Assert.Equal(75, Stats.players[0].health);
				Assert.Equal("", Stats.CurrentCombat);
			}
	}

	[Fact]
	public void BiteThatTakesTheLeadersLastHealthEndsTheGame()
	{
		using (Run run = Launch(Stats.CombatTemplate.CloseEncounterTemplate()))
		{
			// At 20 health the 25-point bite seen above takes the leader to nothing, which gives
			// PassedOut and GameOver.
			Stats.players[0].health = 20;
			run.Wait(600);
			Assert.Equal("GameOver", Application.loadedLevelName);
			Assert.Equal(eCondition.PassedOut, Stats.players[0].condition);
			Assert.Equal("", Stats.CurrentCombat);
		}
	}

	[Fact]
	public void ZombieWithoutAmmoCannotBeShot()
	{
		using (Run run = Launch(Stats.CombatTemplate.CloseEncounterTemplate()))
		{
			// Ammo is zeroed after the launch, so the scene is already up. The head shot then
			// spends nothing and does not kill.
			Stats.Ammo = 0;
			Shoot(run, Head().x + 15, Head().y);
			Assert.Equal(0, Stats.Ammo);
			Assert.NotEqual("Die", Zombie().GetCurAnim().name);
		}
	}

	[Fact]
	public void HostageHeadshotSavesTheHostageAndContinueNoLongerRelaunchesIt()
	{
		using (Run run = Launch(Stats.CombatTemplate.HostageTemplate(), target: 2))
		{
			Stats.Ammo = 0;	// the hostage shot needs no ammo
			Assert.Equal("HostageTemplate", Stats.CurrentCombat);
			// The shot aims at the head's centre. KillText names the shooter (Ann, index 0) and
			// the hostage (Cy, the target at index 2).
			Shoot(run, Head().x, Head().y, 90);
			Assert.Contains("Hostage/KillText: Ann saved Cy.", run.Show());
			run.Click("Done").Wait(20);
			Assert.Equal("Road", Application.loadedLevelName);
			Assert.Equal(eCondition.Healthy, Stats.players[2].condition);
			// Stats.Load rereads the save, so this checks the stored CurrentCombat and not only
			// the value in memory.
			Stats.Load();
			Assert.Equal("", Stats.CurrentCombat);
		}
	}

	[Fact]
	public void HostageShotInTheBodyOrMissedDies()
	{
		foreach (string area in new[] { "Torso", "Junk" })
			using (Run run = Launch(Stats.CombatTemplate.HostageTemplate()))
			{
				// Torso is a body hit and Junk a miss. Either way Bo, the default target, dies,
				// and the 10 ammo stay untouched.
				Vector3 at = GameObject.Find(area).transform.position;
				Shoot(run, at.x, at.y, 90);
				Assert.Equal(eCondition.Dead, Stats.players[1].condition);
				Assert.Contains(area == "Torso" ? "Ann accidentally shot Bo." : "Ann missed the shot.", run.Show());
				Assert.Equal(10, Stats.Ammo);
			}
	}

	[Fact]
	public void PutDownKillsTheTargetAndGoesBackToTheRoad()
	{
		using (Run run = Launch(Stats.CombatTemplate.PutDownTemplate(), target: 3, setup: () => Stats.players[3].ChangeHealth(-100)))	// passed out: the lying sprite
		{
			Assert.Null(GameObject.Find("PartyMember"));
			Vector3 legs = GameObject.Find("Legs").transform.position;
			Shoot(run, legs.x, legs.y, 120);
			Assert.Contains("PutDown/KillText: Ann put down Di.", run.Show());
			Assert.Equal(eCondition.Dead, Stats.players[3].condition);
			// Unlike the hostage shot, a put-down spends one ammo.
			Assert.Equal(9, Stats.Ammo);
			run.Click("Done").Wait(20);
			Assert.Equal("Road", Application.loadedLevelName);
			Assert.Equal("", Stats.CurrentCombat);
		}
	}

	[Fact]
	public void PutDownCanBeRefusedAfterTenSecondsButNotInAConversation()
	{
		using (Run run = Launch(Stats.CombatTemplate.PutDownTemplate()))
		{
			// The ten seconds fall between the 250 frames waited here and the 310 frames waited
			// before the click.
			run.Wait(250);
			Assert.DoesNotContain("CantDoIt", run.Show());
			run.Wait(60).Click("CantDoIt").Wait(20);
			Assert.Equal("Road", Application.loadedLevelName);
			Assert.Equal(eCondition.Healthy, Stats.players[1].condition);
			Assert.Equal("", Stats.CurrentCombat);
		}
		// A non-empty convGoTo makes this put-down happen inside a conversation, where refusing is
		// not offered.
		using (Run run = Launch(Stats.CombatTemplate.PutDownTemplate(), "Done"))
		{
			Shoot(run, -200, 20, 120);
			Assert.DoesNotContain("KillText", run.Show());
			Assert.Equal(eCondition.Healthy, Stats.players[1].condition);	// a stranger from the POI, not the party member
			run.Click("Done").Wait(20);
			Assert.Equal("Road", Application.loadedLevelName);
			// Leaving by Done also empties the conversation target.
			Assert.Equal("", GameManager.convGoTo);
		}
	}
}
