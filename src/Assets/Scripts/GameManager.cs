/*
 * Holds game-wide state in static fields on one persistent object, so other scripts share the same
 * screen scales, clocks, panel names to return to, conversation values and target party member.
 * Awake fills in the prefabs and debug display, measures the screen in world units and loads
 * settings. Each Update advances the clocks, starts game over once when the lead party member's
 * health is zero, ticks GPS movement, and handles cheat keys in debug builds. FixedUpdate
 * re-measures the screen and recomputes the scales when it changes. Static helpers spawn
 * transition and time popups and open or close the options and high-score screens, remembering the
 * panel manager and panel to restore on close.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Linq;
using System;

public class GameManager : MonoBehaviour {
	// these will be accessed by other scripts - to make sure everything is using the same scale
	private static float _scale;
	/// <summary>
	/// Screen height in pixels divided by 768, set in SetScreenScale; a 1080 pixel tall screen
	/// gives 1.40625.
	/// </summary>
	private static float _pixelScale;
	/// <summary>
	/// World-space screen width divided by 1024, recomputed whenever the world size is re-measured.
	/// </summary>
	private static float _widthScale;
	private static Vector3 _pixelScreen;
	
	/// <summary>
	/// Set to true in Awake, and Awake deactivates the bleed prefab based on it.
	/// </summary>
	private static bool _autoReposition;
	public 	bool	autoReposition;
	
	public	GameObject	debugDisplay;
	/// <summary>
	/// Static copy of the debugDisplay field, assigned in Awake so the static OpenDebug can reach
	/// it.
	/// </summary>
	public static GameObject DebugDisplay;
	/// <summary>
	/// Whether the debug display is shown; the Y key, OpenDebug and CloseDebug keep it in step with
	/// the display's active state.
	/// </summary>
	private bool _debugDisplayShow;

	public static bool 	AutoReposition{
		get { return _autoReposition;}
		set { _autoReposition = value;}
	}

	private static bool _onRoad;
	public static bool OnRoad{
		get { return _onRoad;}
		set { _onRoad = value;}
	}
	private static bool _targeting;
	public static bool Targeting{
		get { return _targeting;}
		set { _targeting = value;}
	}
	public GameObject	bleedPrefab;
	public static GameObject RoadRoot;
	
	public GameObject transitionPrefab;
	/// <summary>
	/// Transit holds the prefab; transitionObject holds the spawned instance, and Transitioning
	/// tests it, where Unity's overloaded equality makes a destroyed instance count as null.
	/// </summary>
	private static GameObject transit;
	private static GameObject transitionObject;
	
	public GameObject timePopupPrefab;
	private static GameObject timePop;
	/// <summary>
	/// Set true each time TimePopup spawns a popup; nothing in this class sets it back.
	/// </summary>
	public static bool bTimePopup;
	
	public static GameObject Transit{
		get { return transit;}
		set { transit = value;}
	}
	public static GameObject TimePop{
		get { return timePop;}
		set { timePop = value;}
	}

	public static float Scale{
		get { return _scale;}
	}
	public static float PixelScale{
		get { return _pixelScale;}
	}
	public static float WidthScale{
		get { return _widthScale;}
	}
	
	/// <summary>
	/// Twice the world position of the top-right screen corner, which equals the visible size only
	/// when the camera is centred on the world origin.
	/// </summary>
	private static Vector2 _screenWorldSize;
	public static Vector2 ScreenWorldSize{
		get { return _screenWorldSize;}
	}

	private static float _lastTime;
	/// <summary>
	/// Real seconds between Update calls, unaffected by Time.timeScale; on the first frame
	/// _lastTime is 0, so it holds the time since startup.
	/// </summary>
	private static float _deviceTime;
	public static float DeviceTime{
		get { return _deviceTime;}
	}
	/// <summary>
	/// Sum of scaled deltaTime, so it stops advancing while timeScale is 0.
	/// </summary>
	private static float _gameTime;
	public static float GameTime{
		get { return _gameTime;}
	}
	
	private static PartyMember _targetPlayer;
	public static PartyMember TargetPlayer{
		// A null target is replaced by a random party member on read, and that choice is kept
		// until the setter or OnDestroy changes it.
		get{ 
			if(_targetPlayer == null)
			{
				_targetPlayer = Stats.RandomPartyMember();
			}
			return _targetPlayer;}
		set{ _targetPlayer = value;}
	}
	
	public static bool AtCity;

	private static BetterPanelManager _topPanelManager;
	public static BetterPanelManager TopPanelManager{
		get{ return _topPanelManager;}
		set{ _topPanelManager = value;}
	}
	private static string _topRoadPanel;
	public static string TopRoadPanel{
		get{ return _topRoadPanel;}
		set{ _topRoadPanel = value;}
	}
	private static string _menuRoadPanel;
	public static string MenuRoadPanel{
		get{ return _menuRoadPanel;}
		set{ _menuRoadPanel = value;}
	}

	private static string _lastLevel;
	public static string LastLevel{
		get{ return _lastLevel;}
		set{ _lastLevel = value;}
	}

	/// <summary>
	/// Set only by the GameObject overload of OpenHighScores; while non-null, CloseHighScores
	/// reactivates it instead of the top panel manager.
	/// </summary>
	private static GameObject _scoreScreen;
	
	public static string convGoTo;
	public static eResource convResource;
	public static int convAmount;
	
	public static PartyMember convPlayer;
	public static CarUp convCarUpgrade;
	public static CarUp tempCarUpgrade;
	public static bool SetTown;

	/// <summary>
	/// The instance that last ran Awake; OpenDebug and RemoveCore dereference it, so they need a
	/// live manager.
	/// </summary>
	private static GameManager _Inst = null;
	/// <summary>
	/// Static fields outlive this object, so they are nulled here to drop references to prefabs and
	/// scene objects.
	/// </summary>
	void OnDestroy () {
		debugDisplay = null;
		DebugDisplay = null;
		bleedPrefab = null;
		RoadRoot = null;
		transitionPrefab = null;
		transit = null;
		transitionObject = null;
		timePopupPrefab = null;
		timePop = null;
		_targetPlayer = null;
		TopPanelManager = null;
		_scoreScreen = null;
		convPlayer = null;
		convCarUpgrade = null;
		tempCarUpgrade = null;
		_Inst = null;
	}

	void Awake () {
		_Inst = this;
		// Keeps this object across scene loads, which is why per-scene references such as RoadRoot
		// are looked up again in OnLevelWasLoaded.
		DontDestroyOnLoad(this);
		// Starting LastLevel at this name makes a Transition request to the same level do nothing.
		LastLevel = "GameInitializer";
		AutoReposition = true;
		Application.targetFrameRate = 30;
		// With AutoReposition just set true, the bleed prefab and its children are deactivated.
		bleedPrefab.SetActiveRecursively(!AutoReposition);
		Transit = transitionPrefab;
		TimePop = timePopupPrefab;
		
			Vector3 wScreen;
			wScreen = Camera.mainCamera.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));

			_screenWorldSize = new Vector2(wScreen.x * 2, wScreen.y * 2);
			
			// Must follow the _screenWorldSize assignment, since SetScreenScale reads
			// ScreenWorldSize for the width scale.
			SetScreenScale();
			
		debugDisplay.gameObject.active = false;
		DebugDisplay = debugDisplay;
		
		// Writes an initial high-score record only when none is stored, so later loads find the
		// key.
		if(!PreviewLabs.PlayerPrefs.HasKey("HighScores")){
			Stats.SaveHighScores();
		}
		
		Stats.LoadSettings();
	}
	
	void OnLevelWasLoaded () {
		if(Application.loadedLevelName == "Road")
		{
			// Refreshed only when the Road scene loads; in other scenes RoadRoot keeps whatever it
			// held before.
			RoadRoot = GameObject.Find("RoadRoot");
		}
	}
	
	public static void LogToPlayerPrefs(string LogMessage)
	{
	}
	
	void Update () {
		_deviceTime = Time.realtimeSinceStartup - _lastTime;
		_lastTime = Time.realtimeSinceStartup;
		_gameTime += Time.deltaTime;

		//Game Over Checking
		if(Stats.players != null && Application.loadedLevelName != "Title")
		{
			// In the Road scene the check waits while the GPS shows a popup or still has text to
			// display; in other scenes, or when there is no GPS, it runs every frame.
			bool bDoChecking = false;
			if(Application.loadedLevelName == "Road")
			{
				if(GPS.Instance != null)
				{
					if(!GPS.PopUp && GPS.Instance.DisplayTextCount < 1)
					{
						bDoChecking = true;
					}
					else
					{
						bDoChecking = false;
					}
				}
				else
				{
					bDoChecking = true;
				}
			}
			else
			{
				bDoChecking = true;
			}
			
			// Health must be exactly 0, and bKilled latches so GameOver runs once per death until
			// StartOver clears it.
			if(Stats.players[0] != null && bDoChecking && Stats.players[0].health == 0 && !bKilled)
			{
				bKilled = true;
				GameOver();
				Debug.Log("GAME OVER DUDE!");
			}
		}
		if(GPS.Instance != null)
			GPS.Instance.Movement();

		#region debugInput
		// Cheat keys work only in development builds, and each one requires that no UI element has
		// focus, so typing into a field does not fire them.
		if(Debug.isDebugBuild)
		{
			if(Input.GetKeyDown(KeyCode.Q) && UIManager.instance.FocusObject == null && Application.loadedLevelName == "Title")
			{
				GameObject panelManager = GameObject.Find("TitlePanelManager");
				if(panelManager != null)
				{
					panelManager.GetComponent<BetterPanelManager>().BringIn("3_TitlePanel");
					
					Camera.main.backgroundColor = Color.black;
				}
			}

			if(Input.GetKeyDown(KeyCode.X) && UIManager.instance.FocusObject == null)
			{
				// Wipes every stored preference and writes the change at once.
				PreviewLabs.PlayerPrefs.DeleteAll();
				PreviewLabs.PlayerPrefs.Flush();
			}

			if(Input.GetKeyDown(KeyCode.J) && UIManager.instance.FocusObject == null)
			{
				AchievementManager.ResetAllAchievements();
				Steamworks.ResetStats(true);
				
				Debug.LogError(AchievementManager.GetAchievementProgress(AchievementManager.EAchievementNames.ACH_TheLoner));
			}
			if(Input.GetKeyDown(KeyCode.K) && UIManager.instance.FocusObject == null)
			{
				Debug.LogError("Before: " + AchievementManager.GetAchievementProgress(AchievementManager.EAchievementNames.ACH_TheLoner));

				Achievements.Instance.IncrementAchievement(AchievementManager.EAchievementNames.ACH_TheLoner);
				Debug.LogError("After: " + AchievementManager.GetAchievementProgress(AchievementManager.EAchievementNames.ACH_TheLoner));
			}
			
			if(Input.GetKeyDown(KeyCode.O) && UIManager.instance.FocusObject == null){
				Stats.Baby = true;
			}
			
			if(Input.GetKeyDown(KeyCode.B) && UIManager.instance.FocusObject == null)
			{
				Stats.bOwnsEndlessExpansion = !Stats.bOwnsEndlessExpansion;
				Stats.SaveChristmas();
			}
			
			if(Input.GetKeyDown(KeyCode.Y) && UIManager.instance.FocusObject == null){
				if(_debugDisplayShow)
				{
					_debugDisplayShow = false;
					debugDisplay.SetActiveRecursively(false);
				}
				else
				{
					_debugDisplayShow = true;
					debugDisplay.SetActiveRecursively(true);
				}
			}
			
			if(Input.GetKeyDown(KeyCode.P) && UIManager.instance.FocusObject == null){
				// Grants one random part for each of the five car slots.
				Stats.GiveCarUpgrade(CarUpgrades.Instance.GetRandomPart(eCarSlot.Front));
				Stats.GiveCarUpgrade(CarUpgrades.Instance.GetRandomPart(eCarSlot.Top));
				Stats.GiveCarUpgrade(CarUpgrades.Instance.GetRandomPart(eCarSlot.Bottom));
				Stats.GiveCarUpgrade(CarUpgrades.Instance.GetRandomPart(eCarSlot.Back));
				Stats.GiveCarUpgrade(CarUpgrades.Instance.GetRandomPart(eCarSlot.Misc));
			}

			if(Input.GetKeyDown(KeyCode.T) && UIManager.instance.FocusObject == null){
				int amt = 0;
				foreach(bool b in Stats.Tombstones)
				{
					if(b)
						amt++;
				}
				
				// Number of epitaphs whose tombstone is not yet set; up to 50 of them are set per
				// key press.
				int remaining = Epitaphs.Instance.Epitaph.Count-amt;
				
				int n = Mathf.Min(50, remaining);
				
				if(remaining != 0)
				{
					int cntr = 0;
					for(int i=0; i<n; i++)
					{
						// remaining is not updated inside the loop, so one mode is chosen for the
						// whole batch: with 100 epitaphs and 30 set, 70 exceeds 20 and random
						// indices are retried until an unset one turns up; with 15 left, a forward
						// scan fills them instead.
						if(remaining > Epitaphs.Instance.Epitaph.Count*0.2f)
						{
							bool foundSpot = true;
							while(foundSpot)
							{
								int rand = UnityEngine.Random.Range(0, Epitaphs.Instance.Epitaph.Count);
								if(!Stats.Tombstones[rand])
								{
									Stats.Tombstones[rand] = true;
									foundSpot = false;
								}
							}
						}
						else
						{
							bool foundSpot = true;
							while(foundSpot)
							{
								// cntr persists across iterations, so each scan resumes after the
								// last slot it filled.
								if(!Stats.Tombstones[cntr])
								{
									Stats.Tombstones[cntr] = true;
									foundSpot = false;
								}
								cntr++;
							}
						}
					}
					
					Stats.SaveTombstones();
				}
			}
			
			if(Input.GetKeyDown(KeyCode.U) && UIManager.instance.FocusObject == null){
				Debug.Log("[Activating Random Combat Tech]");
				// Turns on one technique at a random index, which may already be on.
				CombatTraining.Instance.List[UnityEngine.Random.Range(0,CombatTraining.Instance.List.Length)].bOn = true;
			}
			
			if(Input.GetKeyDown(KeyCode.I) && UIManager.instance.FocusObject == null){
				Debug.Log("[Deactivating Combat Techs]");
				foreach(CombatTech ct in CombatTraining.Instance.List)
				{
					ct.bOn = false;
				}
			}

			if(Input.GetKeyDown(KeyCode.R) && UIManager.instance.FocusObject == null){
			}

			// Outside endless mode, keys 0 to 8 jump Distance to that many tenths of the GPS
			// total, truncated: key 3 with a total of 5000 gives 1500; key 9 sets a fixed value
			// instead.
			if(UIManager.instance.FocusObject == null)
			{
				if(!Stats.Endless)
				{
					if(Input.GetKeyDown(KeyCode.Alpha0))
					{
						Stats.Distance = (int)((GPS.Instance.TotalDistance / 10) * 0);
					}
					if(Input.GetKeyDown(KeyCode.Alpha1))
					{
						Stats.Distance = (int)((GPS.Instance.TotalDistance / 10) * 1);
					}
					if(Input.GetKeyDown(KeyCode.Alpha2))
					{
						Stats.Distance = (int)((GPS.Instance.TotalDistance / 10) * 2);
					}
					if(Input.GetKeyDown(KeyCode.Alpha3))
					{
						Stats.Distance = (int)((GPS.Instance.TotalDistance / 10) * 3);
					}
					if(Input.GetKeyDown(KeyCode.Alpha4))
					{
						Stats.Distance = (int)((GPS.Instance.TotalDistance / 10) * 4);
					}
					if(Input.GetKeyDown(KeyCode.Alpha5))
					{
						Stats.Distance = (int)((GPS.Instance.TotalDistance / 10) * 5);
					}
					if(Input.GetKeyDown(KeyCode.Alpha6))
					{
						Stats.Distance = (int)((GPS.Instance.TotalDistance / 10) * 6);
					}
					if(Input.GetKeyDown(KeyCode.Alpha7))
					{
						Stats.Distance = (int)((GPS.Instance.TotalDistance / 10) * 7);
					}
					if(Input.GetKeyDown(KeyCode.Alpha8))
					{
						Stats.Distance = (int)((GPS.Instance.TotalDistance / 10) * 8);
					}
					if(Input.GetKeyDown(KeyCode.Alpha9))
					{
						Stats.Distance = 5660;
					}
				}
				else
				{
					// In endless mode, keys 1 to 5 call Increment with no amount on active skulls
					// 0 to 4, and keys 6 to 0 add 1000 to the same skulls, so five active skulls
					// must exist.
					if(Input.GetKeyDown(KeyCode.Alpha1))
						SkullInfo.Instance.Increment(SkullInfo.Instance.ActiveSkulls[0].type);
					if(Input.GetKeyDown(KeyCode.Alpha2))
						SkullInfo.Instance.Increment(SkullInfo.Instance.ActiveSkulls[1].type);
					if(Input.GetKeyDown(KeyCode.Alpha3))
						SkullInfo.Instance.Increment(SkullInfo.Instance.ActiveSkulls[2].type);
					if(Input.GetKeyDown(KeyCode.Alpha4))
						SkullInfo.Instance.Increment(SkullInfo.Instance.ActiveSkulls[3].type);
					if(Input.GetKeyDown(KeyCode.Alpha5))
						SkullInfo.Instance.Increment(SkullInfo.Instance.ActiveSkulls[4].type);
	
					if(Input.GetKeyDown(KeyCode.Alpha6))
						SkullInfo.Instance.Increment(SkullInfo.Instance.ActiveSkulls[0].type, 1000);
					if(Input.GetKeyDown(KeyCode.Alpha7))
						SkullInfo.Instance.Increment(SkullInfo.Instance.ActiveSkulls[1].type, 1000);
					if(Input.GetKeyDown(KeyCode.Alpha8))
						SkullInfo.Instance.Increment(SkullInfo.Instance.ActiveSkulls[2].type, 1000);
					if(Input.GetKeyDown(KeyCode.Alpha9))
						SkullInfo.Instance.Increment(SkullInfo.Instance.ActiveSkulls[3].type, 1000);
					if(Input.GetKeyDown(KeyCode.Alpha0))
						SkullInfo.Instance.Increment(SkullInfo.Instance.ActiveSkulls[4].type, 1000);
				}
			}
		}
		#endregion debugInput
	}
	void FixedUpdate () {
		DoubleCheckScreenSize();
	}
	
	void DoubleCheckScreenSize()
	{
		Vector3 wScreen;
		wScreen = Camera.mainCamera.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
		
		// Recomputes when the stored size is taller than wide or the current width differs; a
		// change in height alone is not picked up.
		if(ScreenWorldSize.x < ScreenWorldSize.y || wScreen.x*2 != _screenWorldSize.x)
		{
			_screenWorldSize = new Vector2(wScreen.x*2, wScreen.y*2);
			SetScreenScale();
		}
	}
	
	private void SetScreenScale()
	{
		// A fixed constant, independent of the screen size.
		_scale = 0.20833333f;

		_pixelScale = (float)Screen.height/768f;
			_widthScale = ScreenWorldSize.x/1024f;
	}
	
	public static void GameOver () {
		// Saves before the music fades and the scene transition starts.
		Stats.Save();
		AudioManager.Instance.FadeOutMusic(0.8f);
		Transition("GameOver");
	}
	
	public static void StartOver () {
		bKilled = false;
	}
	
	public static bool bKilled;
	
	public static void ReturnToRoadScreen(GameObject topPanel, GameObject menuPanel)
	{
		// Only the panel names are kept, for later lookup by name.
		TopRoadPanel = topPanel.name;
		MenuRoadPanel = menuPanel.name;
	}
	
	private static bool _debugLeft;
	private static bool _debugRight;
	
	public void DebugMenuLeft () {
		_debugLeft = true;
	}
	
	public void DebugMenuRight () {
		_debugRight = true;
	}

	public static void OpenDebug(){
		if(Debug.isDebugBuild)
		{
			_Inst._debugDisplayShow = true;
			DebugDisplay.SetActiveRecursively(true);
		}
	}

	public void CloseDebug(){
		_debugDisplayShow = false;
		debugDisplay.SetActiveRecursively(false);
	}

	public static void Transition (string level) {
		// LastLevel is updated before spawning, so repeated requests for the level already being
		// loaded spawn no second transition.
		if(level != LastLevel){
			LastLevel = level;
			transitionObject = (GameObject)Instantiate(Transit);
			transitionObject.GetComponent<Transition>().Init(level);
		}
	}
	
	/// <summary>
	/// This overload always spawns a transition and leaves LastLevel unchanged.
	/// </summary>
	public static void Transition (BetterPanelManager bpm, GameObject panel) {
			transitionObject = (GameObject)Instantiate(Transit);
			transitionObject.GetComponent<Transition>().Init(bpm, panel);
	}
	
	public static bool Transitioning () {
		if(transitionObject != null)
			return true;
		else
			return false;
	}

	public static void TimePopup (int hours) {
		GameObject popup = (GameObject)GameObject.Instantiate(TimePop);
		popup.GetComponent<TimePopup>().hours = hours;
		bTimePopup = true;
	}
	
	/// <summary>
	/// Same as the overload above, but also passes the kind of time change to the popup.
	/// </summary>
	public static void TimePopup (int hours, eTimeChange timeChange) {
		GameObject popup = (GameObject)GameObject.Instantiate(TimePop);
		popup.GetComponent<TimePopup>().hours = hours;
		popup.GetComponent<TimePopup>().timeChange = timeChange;
		bTimePopup = true;
	}

	/// <summary>
	/// Records the manager and panel, hides the manager's whole tree and shows the volume controls;
	/// CloseOptions restores from those values, so it must follow this call.
	/// </summary>
	public static void OpenOptions(BetterPanelManager bpm, string currentPanel){
		TopPanelManager = bpm;
		_topRoadPanel = currentPanel;
		bpm.gameObject.SetActiveRecursively(false);

		AudioManager.Instance.OpenVolumeControls();
	}
	
	public static void CloseOptions(){
		AudioManager.Instance.VolumeControl.SetActiveRecursively(false);
		TopPanelManager.gameObject.active = true;
		TopPanelManager.BringIn(_topRoadPanel);
	}
	
	public static void ResetAllData(){
		Stats.ClearSaveGame();
		// Grave and car-upgrade fields are blanked in memory as well as in storage, before the
		// preferences are wiped and flushed.
		Stats.MyGrave = Stats.MyCarup = Stats.EndlessGrave = string.Empty;
		Stats.MyGraveDistance = Stats.EndlessGraveDistance = 0;
		PreviewLabs.PlayerPrefs.DeleteAll();
		PreviewLabs.PlayerPrefs.Flush();
		Transition("Restart");
	}
	
	/// <summary>
	/// Leaves _scoreScreen as it is, so a score screen recorded earlier by the other overload is
	/// what CloseHighScores will reactivate.
	/// </summary>
	public static void OpenHighScores(BetterPanelManager bpm, string currentPanel){
		TopPanelManager = bpm;
		_topRoadPanel = currentPanel;
		bpm.gameObject.SetActiveRecursively(false);
        
		HighScore.Instance.gameObject.SetActiveRecursively(true);
		Stats.LoadHighScores();
	}

	public static void OpenHighScores(GameObject scoreScreen){
		
		_scoreScreen = scoreScreen;
		
		_scoreScreen.SetActiveRecursively(false);

		HighScore.Instance.gameObject.SetActiveRecursively(true);
		Stats.LoadHighScores();
	}
	
	public static void CloseHighScores(){
		HighScore.Instance.gameObject.SetActiveRecursively(false);
		
		// A recorded score screen takes priority; otherwise the stored panel manager is shown and
		// brought back to the stored panel.
		if(_scoreScreen != null)
			_scoreScreen.SetActiveRecursively(true);
		else
		{
			TopPanelManager.gameObject.active = true;
			TopPanelManager.BringIn(_topRoadPanel);
		}
	}
	
	
	/// <summary>
	/// Forwards the product string unchanged to the static purchase handler; the two methods below
	/// do the same for their handlers.
	/// </summary>
	public void ProductPurchased(string Product){
		IAPIntegration.ProductPurchased(Product);
	}
	
	public void ProductFailedPurchase(string Product){
		IAPIntegration.ProductFailedPurchase(Product);
	}
	
	public void IAPIsSupported(string IsSupported){
		IAPIntegration.IAPIsSupported(IsSupported);
	}
	
	public static void RemoveCore()
	{
		// Destroys the parent object, taking this manager and everything under that parent with
		// it; it needs _Inst and a parent transform.
		Destroy(_Inst.transform.parent.gameObject);
	}
}
