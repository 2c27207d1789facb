// The boot scene "GameInitializer": the persistent core (CoreStuff with its info objects, GameManager) and GameInitilizer.
using UnityEngine;

public static partial class Levels
{
	/// <summary>
	/// Builds the persistent core under one "Core" object: a CoreStuff holding the info prefabs
	/// (each from Info&lt;T&gt;, a prefab named after its component type, plus the AudioManager
	/// prefab), the debug menu, and a GameManager given its transition and time popup prefabs. Boot
	/// does this for the boot scene and then adds a GameInitilizer carrying a Steamworks prefab.
	/// NeedCore calls Boot only when CoreStuff.Instance is null, as when a level is played on its
	/// own. In that case the camera and GameInitilizer are skipped, and a SavedGame object
	/// initialises achievements on Awake, loads any save and destroys itself.
	/// </summary>
	static GameObject Info<T>(out T component) where T : Component
	{
		GameObject prefab = Make.Prefab(typeof(T).Name);
		component = prefab.AddComponent<T>();
		return prefab;
	}

	// a level started directly (as pressing Play on that scene): the persistent core first, then the saved game loaded as Continue does
	public static void NeedCore()
	{
		// A level loaded after the core already exists finds Instance set and builds nothing, so
		// only a scene started on its own reaches Boot here.
		if (CoreStuff.Instance == null)
		{
			Boot(true);
			// awake now, as a core carried over from an earlier scene would be, before the level's objects need it
			EngineHost.EndBuild();
			EngineHost.BeginBuild();
		}
	}

	class SavedGame : MonoBehaviour
	{
		void Awake()
		{
			// Achievements are initialised before the save is read; with no save, that is all that
			// happens.
			AchievementManager.Init();
			if (Stats.HasSavegame())
				Stats.Load();
			// Runs once: the object removes itself after the save is read.
			Destroy(gameObject);
		}
	}

	static void Boot(bool levelStart = false)
	{
		// A level start keeps the camera the level made itself before calling NeedCore.
		if (!levelStart)
			Make.Camera();
		GameObject core = Make.Obj("Core");
		CoreStuff coreStuff = core.AddComponent<CoreStuff>();

		Stats stats;
		SkullInfo skulls;
		POIinfo pois;
		Epitaphs epitaphs;
		Achievements achievements;
		CarUpgrades upgrades;
		CombatTraining training;
		EndlessModifiers modifiers;
		// This order is the order of coreStuff.infoObjects; AudioPrefab sits fifth, between the
		// epitaphs and the achievements.
		GameObject[] info = new GameObject[] { Info(out stats), Info(out skulls), Info(out pois), Info(out epitaphs), AudioPrefab(), Info(out achievements), Info(out upgrades), Info(out training), Info(out modifiers) };
		FillAchievements(achievements);
		FillCarUpgrades(upgrades);
		FillCombatTraining(training);
		FillEndlessModifiers(modifiers);
		FillSkulls(skulls);
		// Runs after the Fill* calls, so each info object's MonoBehaviours, the AudioManager
		// included, already hold their lists when Make.Fill gets them.
		foreach (GameObject go in info)
			foreach (MonoBehaviour c in go.GetComponents<MonoBehaviour>())
				Make.Fill(c);
		coreStuff.infoObjects = info;

		// DebugMenu is called twice: first with only the core, then again once the GameManager
		// exists.
		OTDebug debugMenu = DebugMenu(core);
		GameManager manager = Make.Add<GameManager>("GameManager", core);
		DebugMenu(debugMenu, manager);
		GameObject transition = Make.Prefab("Transition");
		Transition wipe = transition.AddComponent<Transition>();
		wipe.cover = Make.Obj("Cover", transition);
		wipe.reveal = Make.Obj("Reveal", transition);
		BlockTransition blocks = wipe.reveal.AddComponent<BlockTransition>();
		blocks.totalTime = 0.5f;
		blocks.bar = Make.Prefab("Bar");
		blocks.bar.AddComponent<SimpleSprite>();
		// The reveal half starts inactive; only the cover is active in the prefab.
		wipe.reveal.active = false;
		manager.transitionPrefab = transition;
		GameObject timePopup = Make.Prefab("TimePopup");
		TimePopup time = timePopup.AddComponent<TimePopup>();
		time.popUpPrefab = Popup<RoadPopup>("TimeMessage", "Close");
		time.healthBars = Bars(timePopup);
		Make.Fill(time);
		manager.timePopupPrefab = timePopup;
		// The manager goes to Make.Fill only after both of its prefabs are set.
		Make.Fill(manager);
		if (levelStart)
		{
			// A level start stops here, with no GameInitilizer or Steamworks prefab; the SavedGame
			// object reads the save in its Awake instead.
			Make.Obj("SavedGame").AddComponent<SavedGame>();
			return;
		}

		GameInitilizer init = Make.Add<GameInitilizer>("GameInitilizer");
		GameObject steam = Make.Prefab("Steamworks");
		steam.AddComponent<Steamworks>();
		init.SteamworksPrefab = steam;
	}

	// AudioManager with its music, sound and click sources and the options panel (volume sliders and toggles)
	static GameObject AudioPrefab()
	{
		GameObject prefab = Make.Prefab("AudioManager");
		AudioManager audio = prefab.AddComponent<AudioManager>();
		audio.music = Make.Add<AudioSource>("Music", prefab);
		audio.sfx = Make.Add<AudioSource>("SFX", prefab);
		audio.click = Make.Add<AudioSource>("Click", prefab);
		GameObject options = Make.Obj("Options", prefab);
		audio.VolumeControl = options;
		Make.Text("Title", options, "Options");
		audio.musicSlider = Make.Button<UISlider>("MusicVolume", options, "Music", null, null);
		audio.sfxSlider = Make.Button<UISlider>("SFXVolume", options, "Sound", null, null);
		audio.clickSlider = Make.Button<UISlider>("ClickVolume", options, "Clicks", null, null);
		Make.Button("Twitter", options, "Twitter", audio, "ToggleTwitter");
		audio.twitterText = Make.Text("TwitterText", options);
		// The swarm and controls buttons are kept as objects; the other buttons are only wired to
		// their methods.
		audio.swarmObj = Make.Button("Swarm", options, "Swarm", audio, "ToggleSwarm").gameObject;
		audio.swarmText = Make.Text("SwarmText", options);
		audio.controlObj = Make.Button("Controls", options, "Controls", audio, "ToggleControls").gameObject;
		audio.controlText = Make.Text("ControlText", options);
		Make.Button("ResetAllData", options, "Reset All Data", audio, "ResetAllData");
		Make.Button("Done", options, "Done", audio, "Done");
		return prefab;
	}
}
