// The scenes: Unity's scene files are not in the repo, so each level the game loads is built here in code,
// with the fields, prefab references and button targets the inspector would set. One file a scene.
using System;
using UnityEngine;

public static partial class Levels
{
	public static bool Build(string name)
	{
		switch (name)
		{
			case "GameInitializer": Boot(); return true;
			case "Title": Title(); return true;
			case "Inventory": Inventory(); return true;
			case "Road": Road(); return true;
			case "PointOfInterest": PointOfInterest(); return true;
			case "Tombstone": Tombstone(); return true;
			case "GameOver": GameOver(); return true;
			case "CarPartSelect": CarPartSelect(); return true;
			case "Fording": Fording(); return true;
			case "Combat": Combat(); return true;
			case "CloseEncounter": CloseEncounter(); return true;
			case "Credits": Credits(); return true;
			case "Restart": Restart(); return true;
			case "Fuck": Fuck(); return true;
		}
		Debug.LogError("No such level: " + name);
		return false;
	}

	static partial void Inventory();
	static partial void Road();
	static partial void PointOfInterest();
	static partial void Tombstone();
	static partial void GameOver();
	static partial void CarPartSelect();
	static partial void Fording();
	static partial void Combat();
	static partial void CloseEncounter();
	static partial void Credits();
	static partial void Restart();
	static partial void Fuck();

	// inspector data of the persistent core, filled by the scenes that need it
	static partial void FillAchievements(Achievements achievements);
	static partial void FillCarUpgrades(CarUpgrades upgrades);
	static partial void FillCombatTraining(CombatTraining training);
	static partial void FillEndlessModifiers(EndlessModifiers modifiers);
	static partial void FillSkulls(SkullInfo skulls);
}
