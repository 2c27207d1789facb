// Inspector data of the persistent core: the car upgrade table (CarUpgrades.List) and the combat techniques (CombatTraining.List),
// under the names the game's code checks. Descriptions say what the code does with each; frames index the part sprite sheet.
using UnityEngine;

public static partial class Levels
{
	/// <summary>
	/// Builds the 25 upgrades as five groups of five, one group for each slot in the order Front,
	/// Top, Bottom, Back, Misc. Each entry's frame comes from its position in the array.
	/// </summary>
	static partial void FillCarUpgrades(CarUpgrades upgrades)
	{
		// Order matters here. The loop below derives each frame from the array index, so
		// inserting, removing or reordering an entry shifts the frame of every part after it.
		upgrades.List = new CarUp[]
		{
			Part(eCarSlot.Front, "Cowcatcher", "Plows through rubble, corpses and blockades."),
			Part(eCarSlot.Front, "V6 Engine", "Drives 15% faster."),
			Part(eCarSlot.Front, "Fog Lights", "Full speed in fog."),
			Part(eCarSlot.Front, "Nev-R-Break Battery", "A battery that never breaks."),
			Part(eCarSlot.Front, "Sup-R-Last Battery", "A battery that rarely breaks."),
			Part(eCarSlot.Top, "Armored Windows", "Sometimes keeps a zombie from biting."),
			Part(eCarSlot.Top, "Carrier", "Keeps fuel cans from falling off or being stolen."),
			Part(eCarSlot.Top, "Chainsaw Windows", "Fight through any horde."),
			Part(eCarSlot.Top, "Solar Panel", "Keeps you moving with no fuel."),
			Part(eCarSlot.Top, "Tinted Windows", "Keeps the heat out."),
			Part(eCarSlot.Bottom, "Offroad Tires", "Full speed in sand."),
			Part(eCarSlot.Bottom, "Snow Tires", "Full speed in blizzards."),
			Part(eCarSlot.Bottom, "Rain Tires", "Full speed in rain."),
			Part(eCarSlot.Bottom, "Nev-R-Break Tires", "Tires that never break."),
			Part(eCarSlot.Bottom, "Sup-R-Last Tires", "Tires that rarely break."),
			Part(eCarSlot.Back, "Ninja Muffler", "Sneak through any horde."),
			Part(eCarSlot.Back, "Toolchest", "Repairs mend more."),
			Part(eCarSlot.Back, "EZ Grow Garden", "Grows 1 food every hour."),
			Part(eCarSlot.Back, "Nev-R-Break Muffler", "A muffler that never breaks."),
			Part(eCarSlot.Back, "Sup-R-Last Muffler", "A muffler that rarely breaks."),
			Part(eCarSlot.Misc, "Radio", "Music sometimes lifts someone's health."),
			Part(eCarSlot.Misc, "Sno-Cone Machine", "No food eaten while trading."),
			Part(eCarSlot.Misc, "Yard Sale Sign", "More people stop to trade."),
			Part(eCarSlot.Misc, "Air Freshener", "Smells nice."),
			Part(eCarSlot.Misc, "GPS", "Keeps you from getting lost."),
		};
		// Frames are 1-based. Cowcatcher at index 0 gets frame 1 and GPS at index 24 gets frame
		// 25, so no upgrade built here is given frame 0.
		for (int i = 0; i < upgrades.List.Length; i++)
			upgrades.List[i].frame = i + 1;
	}

	/// <summary>
	/// Sets only slot, name and description. The frame keeps its default until FillCarUpgrades
	/// numbers the finished array.
	/// </summary>
	static CarUp Part(eCarSlot slot, string name, string description)
	{
		return new CarUp { slot = slot, name = name, description = description };
	}

	/// <summary>
	/// Fills the eight combat techniques. Unlike the car upgrades, no frame or other index is
	/// assigned, so only the array order distinguishes them.
	/// </summary>
	static partial void FillCombatTraining(CombatTraining training)
	{
		training.List = new CombatTech[]
		{
			Tech("Action Hero", "Fights like a movie hero."),
			Tech("Money Scavenger", "Finds more money."),
			Tech("Faster Bullets", "Bullets fly faster."),
			Tech("Body Armor", "Takes hits better."),
			Tech("Medkit Scavenger", "Finds more medkits."),
			Tech("Faster Movement", "Moves faster in a fight."),
			Tech("Faster Reload", "Reloads faster."),
			Tech("Carry Capacity+", "Carries more from a fight."),
		};
	}

	/// <summary>
	/// Sets only name and description; every other field of the technique keeps its default.
	/// </summary>
	static CombatTech Tech(string name, string description)
	{
		return new CombatTech { name = name, description = description };
	}
}
