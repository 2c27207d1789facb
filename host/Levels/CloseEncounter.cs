// The CloseEncounter scene: one slingshot gun on the right (GunLine, the player's bite collider) and the three modes, each turning
// itself off in Awake unless the combat template is its type: ZombieCloseEncounter (a zombie walking or crawling in from the left),
// Hostage (a bandit holding a party member) and KillPartyMember (putting a party member down), each with its own HUD and buttons.
// World units are screen pixels (960x640, origin at the centre). A drag from A to B shoots along A-B from the gun at (300, 0):
// to hit the point (X, Y) drag by (300 - X, -Y), e.g. `mouse 100 400 down`, `mouse 500 340 move`, `mouse 500 340 up` hits (-100, 60).
using UnityEngine;

public static partial class Levels
{
	static partial void CloseEncounter()
	{
		Make.Camera();
		if (CoreStuff.Instance == null)
		{
			NeedCore();
			Make.Add<CloseParts.ResumeSavedFight>("ResumeSavedFight");
		}
		GameObject root = Make.Obj("CloseEncounter");

		GameObject player = Make.Obj("Player", root);
		player.transform.position = new Vector3(400, 0, 0);
		CombatScene.Box(player, 40, 400);
		player.AddComponent<CloseEncounterCollision>().collideType = CloseEncounterCollision.eCollideType.player;

		GunLine gun = Make.Add<GunLine>("GunLine", root);
		gun.gunPixel = Make.Prefab("GunPixel");
		gun.handPixel = Make.Prefab("HandPixel");
		gun.armPixel = Make.Prefab("ArmPixel");
		gun.gunStart = CombatScene.At("GunStart", gun.gameObject, 300, 0);
		gun.gunEnd = CombatScene.At("GunEnd", gun.gameObject, 201, 0);
		gun.armStart = CombatScene.At("ArmStart", gun.gameObject, 360, 36);
		gun.armEnd = CombatScene.At("ArmEnd", gun.gameObject, 252, -9);

		GameObject bullet = Make.Prefab("Bullet");
		CombatScene.Box(bullet, 18, 18);
		bullet.AddComponent<Rigidbody>();
		bullet.AddComponent<CloseEncounterCollision>().collideType = CloseEncounterCollision.eCollideType.bullet;

		// the zombie: walks in at walkSpeed, or crawls 63 units a cycle of its 4-frame crawl; a headshot kills it, a bite ends the encounter
		ZombieCloseEncounter zombie = CloseParts.Mode<ZombieCloseEncounter>("ZombieEncounter", root, gun, bullet);
		zombie.walkSpeed = 50;
		zombie.damageToDeal = 25;
		zombie.zombie = CombatScene.At("Zombie", zombie.gameObject, -450, 0);
		zombie.targetSprite = CloseParts.Sprite(zombie.zombie, new UVAnimation { name = "Die", frameCount = 6 }, new UVAnimation { name = "Walk", frameCount = 4, framerate = 8, loopCycles = -1 });
		CloseParts.HitBox(zombie, zombie.zombie, CloseEncounterHitBox.eHitArea.Head, 0, 75, 40, 40);
		CloseParts.HitBox(zombie, zombie.zombie, CloseEncounterHitBox.eHitArea.Torso, 0, 10, 60, 90);
		CloseParts.HitBox(zombie, zombie.zombie, CloseEncounterHitBox.eHitArea.Legs, 0, -80, 50, 90);
		zombie.zombieCrawling = CombatScene.At("ZombieCrawling", zombie.gameObject, -450, -150);
		CloseParts.Sprite(zombie.zombieCrawling, new UVAnimation { name = "Die", frameCount = 6 }, new UVAnimation { name = "Crawl", frameCount = 4, framerate = 4, loopCycles = -1 });
		CloseParts.HitBox(zombie, zombie.zombieCrawling, CloseEncounterHitBox.eHitArea.Head, 50, 20, 40, 40);
		CloseParts.HitBox(zombie, zombie.zombieCrawling, CloseEncounterHitBox.eHitArea.Torso, 0, 0, 60, 40);
		CloseParts.HitBox(zombie, zombie.zombieCrawling, CloseEncounterHitBox.eHitArea.Legs, -60, 0, 60, 30);
		zombie.zombie.SetActive(false);
		zombie.zombieCrawling.SetActive(false);
		Make.Fill(zombie);

		// the hostage: the bandit's head above the party member he holds, his legs below
		Hostage hostage = CloseParts.Mode<Hostage>("Hostage", root, gun, bullet);
		GameObject scene = CombatScene.At("Bandit", hostage.gameObject, -250, 0);
		hostage.targetSprite = CloseParts.Sprite(scene);
		CloseParts.HitBox(hostage, scene, CloseEncounterHitBox.eHitArea.Head, -10, 90, 40, 40);
		CloseParts.HitBox(hostage, scene, CloseEncounterHitBox.eHitArea.Torso, 20, -5, 70, 126);
		CloseParts.HitBox(hostage, scene, CloseEncounterHitBox.eHitArea.Junk, -10, -115, 60, 90);
		hostage.killText = Make.Text("KillText", hostage.gameObject).gameObject;
		hostage.doneButton = Make.Button("Done", hostage.gameObject, "Done", hostage, "DoneButton").gameObject;
		hostage.tweetButton = Make.Button("Tweet", hostage.gameObject, "Tweet", hostage, "Tweet").gameObject;
		Make.Fill(hostage);

		// putting down: the party member standing, or lying passed out; any hit area kills
		KillPartyMember kill = CloseParts.Mode<KillPartyMember>("PutDown", root, gun, bullet);
		kill.partyMember = CombatScene.At("PartyMember", kill.gameObject, -200, 0);
		kill.targetSprite = CloseParts.Sprite(kill.partyMember);
		CloseParts.HitBox(kill, kill.partyMember, CloseEncounterHitBox.eHitArea.Head, 0, 80, 36, 36);
		CloseParts.HitBox(kill, kill.partyMember, CloseEncounterHitBox.eHitArea.Torso, 0, 20, 50, 80);
		CloseParts.HitBox(kill, kill.partyMember, CloseEncounterHitBox.eHitArea.Junk, 0, -32, 40, 24);
		CloseParts.HitBox(kill, kill.partyMember, CloseEncounterHitBox.eHitArea.Legs, 0, -85, 40, 80);
		kill.partyMemberIncap = CombatScene.At("PartyMemberIncap", kill.gameObject, -200, -150);
		CloseParts.Sprite(kill.partyMemberIncap);
		CloseParts.HitBox(kill, kill.partyMemberIncap, CloseEncounterHitBox.eHitArea.Head, -90, 0, 36, 36);
		CloseParts.HitBox(kill, kill.partyMemberIncap, CloseEncounterHitBox.eHitArea.Torso, -30, 0, 80, 40);
		CloseParts.HitBox(kill, kill.partyMemberIncap, CloseEncounterHitBox.eHitArea.Junk, 20, 0, 24, 30);
		CloseParts.HitBox(kill, kill.partyMemberIncap, CloseEncounterHitBox.eHitArea.Legs, 75, 0, 80, 30);
		kill.killText = Make.Text("KillText", kill.gameObject).gameObject;
		kill.pussButton = Make.Button("CantDoIt", kill.gameObject, "I can't do it", kill, "CantDoIt").gameObject;
		kill.doneButton = Make.Button("Done", kill.gameObject, "Done", kill, "DoneButton").gameObject;
		kill.tweetButton = Make.Button("Tweet", kill.gameObject, "Tweet", kill, "Tweet").gameObject;
		Make.Fill(kill);
	}

	// the scene's parts
	static class CloseParts
	{
		// pressing Play on this scene: after the core has loaded the save, its fight's template is taken up (the scene is already here)
		public class ResumeSavedFight : MonoBehaviour
		{
			void Awake()
			{
				GameManager.LastLevel = "CloseEncounter";
				if (!string.IsNullOrEmpty(Stats.CurrentCombat))
					Stats.LaunchCombat(Stats.CurrentCombat);
			}
		}

		// a mode's object with its HUD (ammo text, reload slider), the shared gun and bullet
		public static T Mode<T>(string name, GameObject root, GunLine gun, GameObject bullet) where T : CloseEncounter
		{
			T mode = Make.Add<T>(name, root);
			mode.gunLine = gun;
			mode.bulletPrefab = bullet;
			mode.bulletSpeed = 300;
			mode.reloadSpeed = 1;
			mode.PullBackThreshold = 900;
			mode.ammoText = Make.Text("Ammo", mode.gameObject);
			mode.reloading = Make.Button<UISlider>("Reloading", mode.gameObject, "Reloading", null, null);
			return mode;
		}

		public static PackedSprite Sprite(GameObject go, params UVAnimation[] animations)
		{
			PackedSprite sprite = go.AddComponent<PackedSprite>();
			sprite.animations = animations;
			return sprite;
		}

		public static void HitBox(CloseEncounter mode, GameObject target, CloseEncounterHitBox.eHitArea area, float x, float y, float width, float height)
		{
			GameObject go = Make.Obj(area.ToString(), target);
			go.transform.localPosition = new Vector3(x, y, 0);
			CombatScene.Box(go, width, height);
			CloseEncounterHitBox hit = go.AddComponent<CloseEncounterHitBox>();
			hit.closeEncounter = mode;
			hit.hitArea = area;
		}
	}
}
