// Inspector data of the persistent core: the achievements (Achievements.List, in EAchievementNames order) and their unlock popup,
// the endless modifiers (the names the game checks) and the skull bounties (SkullInfo.List, one a skull type in eSkull order) and their popup.
using UnityEngine;

public static partial class Levels
{
	/// <summary>
	/// Fills the core's data lists from flat object arrays read in fixed strides: three values per
	/// achievement, four per endless modifier, two per skull bounty. An entry's position is its
	/// identity: an achievement's index becomes both its AchID and its sprite frame, and a skull's
	/// index plus one becomes its eSkull type. Reordering or inserting a row therefore changes
	/// which enum value it matches. The achievement and skull methods also build their popup
	/// prefabs, each with a title and a text field kept by the popup component, and pass that
	/// component to Make.Fill.
	/// </summary>
	static partial void FillAchievements(Achievements achievements)
	{
		// name, description, goal (how many of the counted things unlock it; 1 for the ones set at once)
		object[] list = {
			"Grave Robber", "Visit 10 roadside graves.", 10,
			"Zombicide", "Kill 500 zombies.", 500,
			"True Survivor", "Win on Hard or Harder.", 1,
			"Overstocked", "Scavenge twice what you can carry.", 1,
			"This Car's a Lemon", "Break down 10 times.", 10,
			"I Can't Do It", "Refuse to put down a party member.", 1,
			"I Know a Guy", "Win with George Romero alive.", 1,
			"Chuck Norris", "Lose a party member to a nuclear missile.", 1,
			"Pimp Your Car", "Fill every car part slot.", 1,
			"Big Boss", "Beat the boss.", 1,
			"Sleuth", "Visit 10 points of interest.", 10,
			"Make the Call", "Put down an infected party member.", 1,
			"Medic", "Use 20 medkits.", 20,
			"Silver Bullet", "Kill 25 zombies without missing.", 25,
			"Don, Bill and Paul", "Meet the trail's makers.", 1,
			"Zombie Chew Toy", "Get eaten by zombies 10 times.", 10,
			"Fording", "Get through 10 hordes.", 10,
			"Fat Cat", "Have $1000.", 1,
			"The Loner", "Put down four healthy party members.", 4,
			"Take No Prisoners", "Fight through 3 hordes in a row.", 3,
			"There Can Be Only One", "Win with one survivor.", 1,
			"Trader Joses", "Win without trading.", 1,
			"Night of the Living Dev", "Put down Quavivo in the first 230 miles.", 1,
			"Penniless", "Win without money.", 1,
			"Life on the Other Side", "Die infected.", 1,
			"Scavenger Pro", "Win without food.", 1,
			"Marathon", "Win 5 games.", 5,
			"Deja Vu", "Find your own grave.", 1,
		};
		// 28 rows of three give 84 values, and 84 / 3 = 28 entries; integer division drops a
		// partial last row, and a value of the wrong type makes its cast throw
		// InvalidCastException.
		achievements.List = new Chevy[list.Length / 3];
		// Entry i reads values i*3 to i*3+2: i = 1 reads the Zombicide row with goal 500 and gets
		// AchID 1 and frame 1.
		for (int i = 0; i < achievements.List.Length; i++)
			achievements.List[i] = new Chevy { achievementName = (string)list[i * 3], description = (string)list[i * 3 + 1], goal = (int)list[i * 3 + 2], frame = i, AchID = (AchievementManager.EAchievementNames)i };

		GameObject popup = Make.Prefab("AchievementPopup");
		AchievementPopup unlocked = popup.AddComponent<AchievementPopup>();
		Make.Text("Title", popup, "Achievement unlocked");
		unlocked.achievementName = Make.Text("Name", popup);
		// chevySprites is a separate prefab holding only a PackedSprite, not a child of the popup.
		unlocked.chevySprites = Make.Prefab("ChevySprite");
		unlocked.chevySprites.AddComponent<PackedSprite>();
		Make.Fill(unlocked);
		achievements.achievementPopup = popup;
	}

	static partial void FillEndlessModifiers(EndlessModifiers modifiers)
	{
		// name (as the game checks it), what it does, score change in percent, skull bounties needed to choose it
		object[] list = {
			"Deep Sleeper", "Rest heals more.", -10, 0,
			"Bad Weather", "Bad weather comes more often.", 10, 0,
			"Fortitude", "Sickness comes half as often.", -10, 1,
			"Closer Landmarks", "Landmarks are closer together.", -10, 3,
			"No Fording", "Hordes never block the road.", -20, 5,
			"Baby On Board", "Start with a baby; more score while it lives.", 25, 10,
		};
		// Four values a row, so 24 values give 6 modifiers; Baby On Board, for example, changes
		// the score by +25 percent and needs 10 bounties.
		modifiers.List = new Modifier[list.Length / 4];
		for (int i = 0; i < modifiers.List.Length; i++)
			modifiers.List[i] = new Modifier { name = (string)list[i * 4], description = (string)list[i * 4 + 1], scoreMod = (int)list[i * 4 + 2], requiredBounties = (int)list[i * 4 + 3] };
	}

	static partial void FillSkulls(SkullInfo skulls)
	{
		// what earns each skull ({0} is its goal), and the goal
		object[] list = {
			"Kill {0} zombies", 200, "Kill {0} crawlers", 25, "Put down {0} infected party member", 1, "Put down {0} incapacitated party member", 1,
			"Kill {0} fat zombies", 10, "Kill {0} bandits", 10, "Visit {0} tombstones", 5, "Visit {0} towns", 10,
			"Travel {0} miles at a slow pace", 500, "Travel {0} miles at a fast pace", 500, "Travel {0} miles on large rations", 500, "Travel {0} miles on small rations", 500,
			"Travel {0} miles without stopping", 1000, "Travel {0} miles without resting", 1000, "Travel {0} miles without scavenging", 1000, "Travel {0} miles", 2000,
			"Buy {0} car parts", 5, "Buy {0} car upgrades", 3, "Buy {0} combat trainings", 3, "Sell {0} food", 500,
			"Shoot {0} hostage", 1, "Buy out {0} market", 1, "Replace {0} combat technique", 1, "Sneak through {0} hordes", 3,
			"Fight through {0} hordes", 3, "Get escorted through {0} hordes", 3, "Start {0} endless run", 1, "Die {0} time in endless mode", 1,
			"Finish {0} run between miles 5000 and 5200", 1, "Heal {0} incapacitated party members", 5, "Talk to {0} people", 10, "Trade {0} times", 5,
			"Break down {0} times", 5, "Scavenge {0} food", 500, "Scavenge {0} scrap", 50, "Scavenge {0} dollars", 500,
			"Carry {0} food", 1000, "Carry {0} dollars", 2000, "Carry {0} medkits", 10, "Carry {0} ammo", 500,
		};
		// 80 values give 40 skulls.
		skulls.List = new Skull[list.Length / 2];
		// Types start at 1, so entry 0 gets (eSkull)1 and eSkull's value 0 is never given; the
		// goal is also formatted into the text, so "Kill {0} zombies" with 200 becomes "Kill 200
		// zombies" with goal 200.
		for (int i = 0; i < skulls.List.Length; i++)
			skulls.List[i] = new Skull { type = (eSkull)(i + 1), text = string.Format((string)list[i * 2], list[i * 2 + 1]), goal = (int)list[i * 2 + 1] };

		skulls.skullPopup = Make.Prefab("SkullPopup");
		SkullPopup earned = skulls.skullPopup.AddComponent<SkullPopup>();
		Make.Text("Title", skulls.skullPopup, "Skull bounty earned");
		earned.descText = Make.Text("Text", skulls.skullPopup);
		Make.Fill(earned);
	}
}
