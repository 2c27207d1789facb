/*
 * Runs road travel as a state machine that advances one step each time Movement is called while
 * GameManager.OnRoad is set, cycling Calculate, EarlyMessage, Moving, Message and Delay. Calculate
 * works out this step's speed from pace, weather, car parts and fuel, and picks a pending event.
 * Moving waits out MoveDuration and then CalculateChanges updates the stats and queues their
 * messages. Message and EarlyMessage show one popup at a time, held back by the static PopUp flag
 * until PopUpClosed clears it. The landmark helpers find the position by matching Stats.Distance
 * against each Landmark.Location in story mode, or against Stats.EndlessDistance in endless mode.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class GPS : MonoBehaviour 
{
	
	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so Instance is null whenever no GPS exists.
	/// </summary>
	static GPS instance;
	
	/// <summary>
	/// Journey length used only by DistanceToLandmark, which returns 0 once Stats.Distance equals
	/// it.
	/// </summary>
	public int TotalDistance = 5700;
	/// <summary>
	/// The helpers below assume ascending Location order: LandmarkCount stops at the first landmark
	/// not yet passed, and NextLandmarkName takes the first one ahead. Landmarks[0] is treated as
	/// the starting point, and PercentToLandmark needs at least two entries.
	/// </summary>
	public List<Landmark> Landmarks; //List of Landmarks
	/// <summary>
	/// Rebuilt in Awake from the landmarks that have Music. CheckMusicToPlay reads indexes 0 to 4,
	/// so at least five such landmarks are required.
	/// </summary>
	public List<AudioClip> roadTracks;
	
	public GameObject popUpPrefab;
	public GameObject popUpPromptPrefab;
	
	public RoadPanel roadPanel;
	public CityPanel cityPanel;
	
	public BetterPanelManager PanelManager;
	
	public GameObject menuPanel;
	
	public ApocoBackground backdrop;
	public ApocoBackground road;
	
	/// <summary>
	/// True while a popup is open; EarlyMessage and Message do nothing until it is false again.
	/// </summary>
	static bool _popUp;
	static bool _popUpPrompt;
	
	/// <summary>
	/// In GameManager.GameTime units: the gap between the end of one move and the next Calculate,
	/// and how long a move lasts.
	/// </summary>
	float _movingDelay = 2.0f;
	float _movingDuration = 3.0f;
	
	eMoveState moveState;
	
	int _moveSpeed;
	
	float _timeGoal;
	/// <summary>
	/// -1 acts as a marker: Delay never starts a new move and PauseMenuClosed does nothing while it
	/// holds.
	/// </summary>
	float _lastMove = -1.0f;
	
	bool _startMove;
	bool _stopping;
	
	/// <summary>
	/// Set when this step's speed is 0. Moving then finishes at once, and CalculateChanges leaves
	/// distance and fuel untouched; it is reset after each move.
	/// </summary>
	bool _skipMove;
	
	bool _weatherChecked;
	
	public static GPS Instance { get { return instance; } }
	
	public static bool PopUp { get { return _popUp; } set { _popUp = value; } }
	
	public static bool PopUpPrompt { get { return _popUpPrompt; } set { _popUpPrompt = value; } }
	
	public int MoveSpeed { get { return _moveSpeed; } set { _moveSpeed = value; } }
	
	public float MoveDelay { get { return _movingDelay; } }
	
	public float MoveDuration { get { return _movingDuration; } }
	
	public bool Move { get { return moveState == eMoveState.Moving; } }
	
	public float TimeGoal { get { return _timeGoal; } set { _timeGoal = value; } }
	
	public float LastMove { get { return _lastMove; } set { _lastMove = value; } }
	
	public bool Stopping { get { return _stopping; } set { _stopping = value; } }
	
	public int DisplayTextCount { get { return _displayText.Count; } }
	
	/// <summary>
	/// Chosen in Calculate, applied in CalculateChanges for some kinds, and shown or launched in
	/// Message.
	/// </summary>
	PendingEvent _pendingEvent;
	
	/// <summary>
	/// Popups shown before a move starts; they come off the stack last-pushed first.
	/// </summary>
	Stack<string> _earlyDisplayText;
	
	/// <summary>
	/// Popups shown after a move ends, filled by CalculateChanges through AddStringStack.
	/// </summary>
	Stack<string> _displayText;
	
	/// <summary>
	/// Keeps the "miles to" message from repeating on every Calculate while parked on a landmark;
	/// cleared once the car leaves it.
	/// </summary>
	bool _showedDistance;

	void OnDestroy()
	{
		instance = null;
		Landmarks = null;
		_pendingEvent = null;
	}
	
	void Awake()
	{	
		instance = this;
		// Delay only moves on once _lastMove + MoveDelay has passed, so the first move waits about
		// twice the delay: 4 units with the default 2.
		_lastMove = GameManager.GameTime + _movingDelay;
		_earlyDisplayText = new Stack<string>();
		_displayText = new Stack<string>();
		
		// At the start landmark, endless mode creates its first target. The state is set to
		// Calculate so the first tick moves straight away, and the distance message is queued for
		// that tick.
		if (CurrentLandmark() == Landmarks[0])
		{
			// Generate the Next Landmark
			if (Stats.Endless) 
			{
				GenerateEndlessLandmark();
				SkullInfo.Instance.Increment(eSkull.Start);
			}
			
			moveState = eMoveState.Calculate;
			
			_earlyDisplayText.Push(DistanceToLandmark() + " miles to " + NextLandmarkName());
			
			_showedDistance = true;
			
			/* Reset the location state back to normal (0) */
			Stats.LocationState = (int)Stats.eMapLocation.LocationState_Driving;
			
			Stats.Save();
		}
		else if (Stats.LocationState == (int)Stats.eMapLocation.LocationState_Traveling || Stats.LocationState == (int)Stats.eMapLocation.LocationState_City)
		{
			//Setup
			GameManager.AtCity = true;
			// Resuming inside a city: story mode opens the landmark's own city view, while endless
			// mode uses the parameterless VisitCity.
			if (!Stats.Endless) 
				cityPanel.VisitCity(CurrentLandmark().Name, CurrentLandmark().splashID);
			else cityPanel.VisitCity();
		}
		else if (Stats.LocationState == (int)Stats.eMapLocation.LocationState_Fording)
		{
			// We were in the Fording State so Fork
			GameManager.Transition("Fording");
			// The scene switches to Fording; Delay keeps this object idle, because Delay does
			// nothing while a transition runs.
			moveState = eMoveState.Delay;
		}
		else
		{
			moveState = eMoveState.Delay;
		}
		
		// Landmarks without Music are skipped, so roadTracks[i] is not always the music of
		// Landmarks[i].
		roadTracks = new List<AudioClip>();
		foreach (Landmark l in Landmarks)
		{
			if (l.Music != null)
			{
				roadTracks.Add(l.Music);
			}	
		}
	}
	
	void OnEnable()
	{
		CheckMusicToPlay();	
		// Clears a flag that may have been left set, so EarlyMessage and Message are not blocked
		// after re-enabling.
		_popUp = false;
	}
	
	void Start()
	{
		CheckMusicToPlay();
	}
	
	/// <summary>
	/// Story mode picks a track by distance band, e.g. Distance 1000 falls in 944–1673 and plays
	/// roadTracks[1]. A negative distance matches no band and plays nothing. Endless mode plays the
	/// track given by Stats.EndlessMusic, which GenerateEndlessLandmark rolls in 0–4.
	/// </summary>
	public void CheckMusicToPlay()
	{
		if (AudioManager.Instance != null)
		{
			if (!Stats.Endless)
			{
				if (Stats.Distance >= 0 && Stats.Distance < 944) 
				{
					AudioManager.Instance.PlayMusic(roadTracks[0]);
				} 
				else if (Stats.Distance >= 944 && Stats.Distance < 1674)
				{
					AudioManager.Instance.PlayMusic(roadTracks[1]);
				}
				else if (Stats.Distance >= 1674 && Stats.Distance < 3118)
				{
					AudioManager.Instance.PlayMusic(roadTracks[2]);
				}
				else if (Stats.Distance >= 3118 && Stats.Distance < 4580)
				{
					AudioManager.Instance.PlayMusic(roadTracks[3]);
				}
				else if (Stats.Distance >= 4580)
				{
					AudioManager.Instance.PlayMusic(roadTracks[4]);
				}
			}
			else
			{
				switch (Stats.EndlessMusic)
				{
					case 0:
					AudioManager.Instance.PlayMusic(roadTracks[0]);
					break;
					
					case 1:
					AudioManager.Instance.PlayMusic(roadTracks[1]);
					break;
					
					case 2:
					AudioManager.Instance.PlayMusic(roadTracks[2]);
					break;
					
					case 3:
					AudioManager.Instance.PlayMusic(roadTracks[3]);
					break;
					
					case 4:
					AudioManager.Instance.PlayMusic(roadTracks[4]);
					break;
				}
			}
		}
	}
	
	public void Movement()
	{
		if (GameManager.OnRoad)
		{
			switch(moveState)
			{
				case eMoveState.Calculate:
				
				// Base speed from pace; the steps below then lower or raise it in a fixed order:
				// weather, engine, fuel.
				MoveSpeed = Stats.PaceSpeed();
				
				// Starts the part-select scene, but the rest of Calculate still runs in this same
				// call.
				if (GameManager.tempCarUpgrade != null) 
				{
					GameManager.Transition("CarPartSelect");
				}
				
				// Parked on a landmark other than the start: queue the distance to the next one,
				// once. Endless mode creates the new target first, so DistanceToLandmark measures
				// to it.
				if (AtLandmark() && CurrentLandmark() != Landmarks[0])
				{
					Debug.Log("At Landmark " + Stats.LocationState);
					if (!_showedDistance)
					{
						if (Stats.LocationState == 4 || Stats.LocationState == (int)Stats.eMapLocation.LocationState_Driving)
						{
							if (Stats.Endless) 
								GenerateEndlessLandmark();
							
							_earlyDisplayText.Push(DistanceToLandmark() + " miles to " + NextLandmarkName());
							
							_showedDistance = true;
						}
					}
				}
				else 
				{
					if ( _showedDistance )
						_showedDistance = false;
				}
				
				// The weather countdown drops by one per Calculate, and the sky clears when it
				// reaches 0. The else branch also clears any leftover weather that has no
				// countdown.
				if (Stats.WeatherTime > 0) 
				{
					Stats.WeatherTime--;
					if (Stats.WeatherTime == 0)
					{
						Stats.ChangeWeather(eWeather.Normal,0);
						_earlyDisplayText.Push("The sky clears up.");
					}
				}
				else if (Stats.WeatherTime < 1 )
				{
					if (Stats.Weather != eWeather.Normal)
					{
						Stats.ChangeWeather(eWeather.Normal,0);
						_earlyDisplayText.Push("The sky clears up.");
					}
				}
				
				// If the player's own grave lies within this step's reach, a tombstone replaces
				// the random event. A grave distance of 0 means none is set. Example: Distance
				// 100, speed 30, grave at 120 gives the tombstone. The reach uses the speed before
				// any weather or engine changes.
				if ((!Stats.Endless && Stats.MyGraveDistance <= Stats.Distance + MoveSpeed && Stats.MyGraveDistance != 0) ||
					(Stats.Endless && Stats.EndlessGraveDistance <= Stats.Distance + MoveSpeed && Stats.EndlessGraveDistance != 0))
				{
					_pendingEvent = MapEvents.Instance.GetMyTombstone();
				}
				else
				{
					_pendingEvent = MapEvents.Instance.GetPendingEvent();
				}
				if (_pendingEvent != null && _pendingEvent.mapEvent != null) { Debug.Log(_pendingEvent.mapEvent.Text); }
				
				//for constant events
				
				if (Stats.Weather != eWeather.Normal && Stats.Weather != eWeather.Heat)
				{
					// Bad weather other than Heat halves the speed unless the matching part is
					// fitted; an empty part slot falls through to the final else and also halves
					// it. Integer division truncates, so 25 becomes 12.
					if (Stats.Weather == eWeather.Fog && Stats.FrontCarPart != null)
					{
						if (Stats.FrontCarPart.name == "Fog Lights") {} else
							MoveSpeed = MoveSpeed / 2;
					}
					else if (Stats.Weather == eWeather.Blizzard && Stats.BottomCarPart != null)
					{
						if (Stats.BottomCarPart.name == "Snow Tires") {} else
							MoveSpeed = MoveSpeed / 2;
					}
					else if (Stats.Weather == eWeather.Rain && Stats.BottomCarPart != null)
					{
						if (Stats.BottomCarPart.name == "Rain Tires") {} else
							MoveSpeed = MoveSpeed / 2;
					}
					else if (Stats.Weather == eWeather.Sand && Stats.BottomCarPart != null)
					{
						if (Stats.BottomCarPart.name == "Offroad Tires") {} else
							MoveSpeed = MoveSpeed / 2;
					}
					else 
					MoveSpeed = MoveSpeed / 2;
				}
				
				// The V6 adds 15%, truncated: 20 becomes 23.
				if (MoveSpeed > 0)
				{
					if (Stats.FrontCarPart != null)
					{
						if (Stats.FrontCarPart.name == "V6 Engine") 
						{
							MoveSpeed = (int)(MoveSpeed * 1.15f);
						}
					}
				}
				
				// Applied after the engine boost, so an empty tank always gives exactly 5 with the
				// solar panel and 0 without it.
				if (Stats.Fuel == 0)
				{
					MoveSpeed = 0;
					if (Stats.TopCarPart != null)
					{
						if (Stats.TopCarPart.name == "Solar Panel")
						{
							MoveSpeed = 5;
						}
					}
				}
				
				if (MoveSpeed == 0)
					_skipMove = true;
				
				if (Stats.CarHealth == 0 || Stats.BrokenCarParts())
				{
					moveState = eMoveState.Delay;
				}
				
				// Shortens the step so the car stops exactly on the landmark, which AtLandmark
				// needs because it tests for equality. Example: Distance 480, landmark at 500,
				// speed 30 gives speed 20. Outside the tutorial this marks arrival, so Delay opens
				// the city, and a POI event is dropped.
				if (DistanceToLandmark()<= MoveSpeed && Stats.LocationState == (int)Stats.eMapLocation.LocationState_Driving && !_skipMove && CurrentLandmark().Name != Landmarks[0].Name)
				{
					MoveSpeed = DistanceToLandmark();
					if (!Stats.bTutorial)
					{
						GameManager.AtCity = true;
						Stats.LocationState = (int)Stats.eMapLocation.LocationState_Traveling;
						if (_pendingEvent != null && _pendingEvent.GetEventKind() == eEvent.POI)
						{
							_pendingEvent = null;
						}
					}
				}
				
				// Early messages go first; otherwise the move starts now and ends MoveDuration
				// later.
				if (_earlyDisplayText.Count > 0)
					moveState = eMoveState.EarlyMessage; // EARLYMESSAGE
				else 
				{
					moveState = eMoveState.Moving;
					TimeGoal = GameManager.GameTime + MoveDuration;
				}		
					
				break;
				
				case eMoveState.EarlyMessage:
				// One popup per call; when the stack is empty the move starts with a fresh
				// TimeGoal, so time spent reading messages does not shorten the move.
				if (!_popUp)
				{
					if (_earlyDisplayText.Count > 0)
						CreatePopup(_earlyDisplayText.Pop());
					else
					{
						TimeGoal = GameManager.GameTime + MoveDuration;
						moveState = eMoveState.Moving;//MOVING;
					}
				}
				break;
				
				case eMoveState.Moving:
				
				// The next state is chosen from what is already queued, before CalculateChanges
				// adds this step's messages.
				if( GameManager.GameTime >= TimeGoal || _skipMove )
				{
					if (_pendingEvent != null || _displayText.Count > 0)
					{
						moveState = eMoveState.Message;
					}//MESSAGE;
					else
					{
						_lastMove = GameManager.GameTime;
						moveState = eMoveState.Delay; //DELAY;
					}
					
					CalculateChanges();
					
					_skipMove = false;
					
					if (roadPanel != null)// if this isn't null we're not in a city
						roadPanel.UpdateDisplay();
				}
				break;
				
				case eMoveState.Message:
				// Checked in priority order: wait for a transition, reset state 4 to driving once
				// off the landmark, then queued text, the end of the tutorial, and finally the
				// pending event.
				if (!_popUp)
				{
					if (GameManager.Transitioning())
					{
						// do nothing.
					}
					else if (Stats.LocationState == 4 && !AtLandmark())
					{
						Stats.LocationState = (int)Stats.eMapLocation.LocationState_Driving;
						Stats.Save();
					}
					else if (_displayText.Count > 0)
					{
						CreatePopup(_displayText.Pop());
					}
					else if ( Stats.TutorialState == 12 )
					{
						Stats.TutorialState = 13;
						Stats.Save();
						GameManager.Transition("Title");
					}
					else if (_pendingEvent != null)
					{
						// Tombstones and POIs become prompts. Combat starts by template name; a
						// Combat name that matches no case launches nothing, but the event is
						// still cleared. Any other kind goes back to Delay.
						if (_pendingEvent.GetEventKind() == eEvent.Tombstone)
						{
							CreatePopupPrompt(_pendingEvent.message, eEvent.Tombstone);
							_pendingEvent = null;
						}
						else if (_pendingEvent.GetEventKind() == eEvent.POI)
						{
							CreatePopupPrompt(_pendingEvent.message, eEvent.POI);
							_pendingEvent = null;
						}
						else if (_pendingEvent.GetEventKind() == eEvent.Combat)
						{
							switch (_pendingEvent.mapEvent.Combat)
							{
								case "Turret":
								Stats.LaunchCombat(Stats.CombatTemplate.TurretTemplate(0,
								0, 0, 12, 0.2f, 0.2f, 0,0,0,0, 5,35,1,Stats.LocationType.LOC_NoOverride, "TurretTemplate"));
								break;
								case "Hostage":
								Stats.LaunchCombat(Stats.CombatTemplate.HostageTemplate());
								break;
								case "Deer":
								Stats.LaunchCombat(Stats.CombatTemplate.DeerTemplate(40,
								0, 0, 20, 0,0,0,5,35,0, 5,35,1,Stats.LocationType.LOC_NoOverride, "DeerTemplate"));
								break;
							}
							_pendingEvent = null;
						}
						else 
						{
							_lastMove = GameManager.GameTime;
							moveState = eMoveState.Delay; //DELAY;
						}
					}
					else 
					{
						_lastMove = GameManager.GameTime;
						moveState = eMoveState.Delay; //DELAY;
					}
				}
				break;
				
				case eMoveState.Delay:
				// Checked in priority order: transition, pending part upgrade, city arrival, stop
				// request, then the next move.
				bool hasSolar = false;
				if (Stats.TopCarPart != null)
					if (Stats.TopCarPart.name == "Solar Panel")
					{
						hasSolar = true;
					}
				
				bool atCity = Stats.LocationState == (int)Stats.eMapLocation.LocationState_Traveling;
				// Arrival counts only at a landmark other than the start.
				bool canVisit = CurrentLandmark() != Landmarks[0];
				
				if (GameManager.Transitioning())
				{
					// do nothing.
				}
				else if (GameManager.tempCarUpgrade != null) 
				{
					GameManager.Transition("CarPartSelect");
				}
				else if (atCity && canVisit)
				{
					Stopping = false;
					
					if (!Stats.Endless)
					{
						if (CurrentLandmark().Music != null)
						{
							AudioManager.Instance.PlayMusic(CurrentLandmark().Music);
						}
						cityPanel.VisitCity(CurrentLandmark().Name, CurrentLandmark().splashID);
					}
					else 
						cityPanel.VisitCity();
				}
				else if (_stopping)
				{
					// Setting _lastMove to -1 holds Delay here until LastMove is set again.
					_stopping = false;
					_lastMove = -1.0f;
					roadPanel.OpenMenu();
				}
				else if( !(Stats.Fuel == 0 && !hasSolar) && Stats.CarHealth != 0 && !Stats.BrokenCarParts())
				{
					// Example: _lastMove 10 with delay 2 moves on once GameTime passes 12. The
					// skull counters use the speed of the step just finished, because Calculate
					// has not run yet.
					if(_lastMove + MoveDelay < GameManager.GameTime && _lastMove != -1)
					{
						moveState = eMoveState.Calculate; //CALCULATE;
						if (MoveSpeed > 0)
						{
							SkullInfo.Instance.Increment(eSkull.Travel, MoveSpeed);
							if (Stats.Pace == ePace.Fast)
								SkullInfo.Instance.Increment(eSkull.Travel_Fast, MoveSpeed);
							else if (Stats.Pace == ePace.Slow)
								SkullInfo.Instance.Increment(eSkull.Travel_Slow, MoveSpeed);
							
							if (Stats.Rations == eRation.Large)
								SkullInfo.Instance.Increment(eSkull.Travel_Max_Rations, MoveSpeed);
							else if (Stats.Rations == eRation.Small)
								SkullInfo.Instance.Increment(eSkull.Travel_Min_Rations, MoveSpeed);
							
							SkullInfo.Instance.Increment(eSkull.Travel_No_Rest, MoveSpeed);
							SkullInfo.Instance.Increment(eSkull.Travel_No_Scavenge, MoveSpeed);
							SkullInfo.Instance.Increment(eSkull.Travel_No_Stop, MoveSpeed);
						}
					}
				}
				
				break;
			}
		}		
	}
	
	public void CalculateChanges()
	{
		// The event message is pushed last, so it is the first of this step's messages to be
		// shown. Distance and fuel change only on a real move.
		Stack<string> tempStack;
		string temp = null;
		string eventMessage = null;
		
		if ( _pendingEvent != null && _pendingEvent.mapEvent != null )
			if (_pendingEvent.mapEvent.EventKind == eEvent.Resource || _pendingEvent.mapEvent.EventKind == eEvent.Sickness || _pendingEvent.mapEvent.EventKind == eEvent.Weather || _pendingEvent.mapEvent.EventKind == eEvent.Combat)
			{
				eventMessage = MapEvents.Instance.ApplyPendingEvent(_pendingEvent);
			}
	
		tempStack = Stats.IncrementHealth();
		AddStringStack(tempStack);
		
		tempStack = Stats.IncrementCarHealth();
		AddStringStack(tempStack);
		
		Stats.IncrementTime();
		
		if (!_skipMove)
			Stats.IncrementDistance();
		if (!_skipMove)
		{
			temp = Stats.IncrementFuel();
			AddStringStack(temp);
		}
		
		temp = Stats.IncrementFood();
		AddStringStack(temp);
		
		AddStringStack(eventMessage);
		
		Stats.Save();
	}
	
	/// <summary>
	/// Enumerating a Stack gives top first, and pushing each item reverses them, so the messages
	/// are shown in the order they were pushed into eventMessages. Nulls are dropped, and the
	/// caller's stack is emptied.
	/// </summary>
	public void AddStringStack(Stack<string> eventMessages)
	{
	    foreach (string message in eventMessages)
	    {
	    	if (message != null)
				_displayText.Push(message);
	    }
		eventMessages.Clear();
	}
	
	public void AddStringStack(string eventMessage)
	{
		// Null messages are ignored.
		if (eventMessage != null)
			_displayText.Push(eventMessage);
		eventMessage = null;
	}
	
	public void CreatePopup(string text)
	{
		// The flag is raised before the prefab exists, so the state machine pauses until
		// PopUpClosed runs.
		_popUp = true;
		GameObject popup = (GameObject)Instantiate(popUpPrefab);
		popup.transform.parent = transform;
		popup.GetComponentInChildren<BTButton>().Text = text;
	}
	
	public void CreatePopupPrompt(string text, eEvent eventType)
	{
		// Like CreatePopup, but the prompt also carries the event type.
		_popUp = true;
		GameObject popup = (GameObject)Instantiate(popUpPromptPrefab);
		popup.transform.parent = transform;
		popup.GetComponent<RoadPopupPrompt>().message.Text = text;
		popup.GetComponent<RoadPopupPrompt>().eventType = eventType;
	}
	
	/// <summary>
	/// Clears the popup flag and restarts the move delay from now.
	/// </summary>
	public void PopUpClosed()
	{
		PopUp = false;
		LastMove = GameManager.GameTime;
	}
	
	public void AskToStop()
	{
		// Acted on in Delay, which opens the road menu instead of moving.
		Stopping = true;
	}
	
	
	public float GetSpeedModifier()
	{
		// Speed relative to 30, e.g. 15 gives 0.5.
		return (MoveSpeed / 30.0f);
	}
	
	// Rest of Procedural Endless
	
	public void GenerateEndlessLandmark()
	{
		// A city follows a city 20% of the time and follows a settlement 80% of the time. With
		// Difficulty 2 the gap is 200–599 (Random.Range excludes its int maximum), or 150–499 with
		// Closer Landmarks. The setting is rerolled when the counter hits 0, after a further 3 to
		// 5 landmarks; the new music is played at once, and everything is saved.
		if (Stats.EndlessCity)
		{
			Stats.EndlessCity = Random.value > 0.8f;
		}
		else 
		{
			Stats.EndlessCity = Random.value > 0.2f;
		}
		
		int max = 400 + Stats.Difficulty * 100;
        int min = 100 + Stats.Difficulty * 50;
		
		if (EndlessModifiers.Instance.CheckModifierOn("Closer Landmarks"))
		{
			max -= 100;
			min -= 50;
		}
		Stats.EndlessDistance = Stats.Distance + Random.Range(min, max);
		
		if (Stats.EndlessEnvTime == 0)
		{
			Stats.EndlessEnvTime = Random.Range(3, 6);
			Stats.EndlessBackground = Random.Range(0, 5);
			Stats.EndlessEnvironment = Random.Range(0, 5);
			Stats.EndlessMusic = Random.Range(0, 5);
		}
		else { Stats.EndlessEnvTime--; }
		
		CheckMusicToPlay();
		backdrop.CheckSetting();
		road.CheckSetting();
		
		Stats.SaveEndless();
		Stats.Save();
	}
	
	public string NextLandmarkName()
	{
		// The first landmark ahead, with non-city names lowercased; "somewhere" once past the last
		// one.
		if (!Stats.Endless)
		{
			string next = "somewhere";
			foreach (Landmark l in Landmarks)
			{
				if (Stats.Distance < l.Location)
				{
					if (l.bCity) 
						next = l.Name;
					else
						next = l.Name.ToLower();
					break;
				}
			}
			
			return next;
		}
		else 
		{
			if (Stats.EndlessCity)
			{
				return "a city";
			}
			else 
			{
				return "a settlment";
			}
		}
	}
	
	
	// Return the next landmarks distance	
	public int DistanceToLandmark()
	{
		// Example: Distance 480 with the next landmark at 500 gives 20. If no landmark lies ahead
		// below TotalDistance, distanceToNext stays 0 and the result is -Distance.
		if (!Stats.Endless)
		{
			if (Stats.Distance == TotalDistance)
				return 0;
			int distanceToNext = 0;
			foreach (Landmark l in Landmarks)
			{
				if (Stats.Distance < l.Location)
				{
					distanceToNext = l.Location;
					break;
				}
			}
			
			return distanceToNext - Stats.Distance; 
		}
		else 
		{
			return Stats.EndlessDistance - Stats.Distance;
		}
	}
	
	// returns true if at a landmark	
	public bool AtLandmark()
	{
		// Exact equality, matched only because Calculate clamps the final step onto the landmark.
		if (!Stats.Endless)
		{
			foreach(Landmark l in Landmarks)
			{
				if (Stats.Distance == l.Location)
				{
					return true;
				}
			}
			
			return false;
		}
		else
		{
			return (Stats.EndlessDistance == Stats.Distance);
		}
		
	}
	
	// Count the landmarks
	public int LandmarkCount()
	{
		// Counts the landmarks strictly behind the car; one at the current distance is not
		// counted.
		int count = 0;
		foreach(Landmark l in Landmarks)
		{
			if (Stats.Distance > l.Location)
			{
				count++;
			}
			else
			{
				break;
			}
		}
		
		return count;
	}
	
	//Get the Current Landmark
	public Landmark CurrentLandmark()
	{
		// Returns a new default Landmark rather than null when no location matches.
		foreach(Landmark l in Landmarks)
		{
			if (Stats.Distance == l.Location)
			{
				return l;
			}
		}
		
		return new Landmark();
	}
	
	public bool IsCity()
	{
		if (!Stats.Endless)
		{
			return CurrentLandmark().bCity;
		}
		else 
			return Stats.EndlessCity;
	}
	
	public float PercentToLandmark()
	{
		float distance;
		// Length of the current segment. Example: landmarks at 0, 300, 700 and Distance 500 give a
		// count of 2 and a segment of 400; DistanceToLandmark is 200, so the result is 0.5. A
		// count of 1 or less measures from 0 to Landmarks[1].
		if (LandmarkCount() <= 1) 
		{
			distance = Landmarks[1].Location - 0;
		}
		else
		{
			distance = Landmarks[LandmarkCount()].Location - Landmarks[LandmarkCount() - 1].Location; 
		}
		
		return (distance - DistanceToLandmark()) / distance;
	}

	public void PauseMenuClosed() 
	{
		// Restarts the full move delay, unless a stop request has frozen the timer at -1.
		if (_lastMove != -1.0f) 
		{
			_lastMove = GameManager.GameTime + _movingDelay;
			moveState = eMoveState.Delay;
		}
	}
}
