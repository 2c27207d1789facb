/*
 * Picks and applies random events for each stretch of map travel. Start scales the inspector
 * weights by game mode, difficulty and endless modifiers, then freezes them into cumulative sums
 * for the category roll and for the resource, sickness and weather lists. GetPendingEvent rolls a
 * category and delegates to a Get*Event method that builds a PendingEvent; car parts can rewrite
 * its message or cancel its effect. ApplyPendingEvent then dispatches on the event kind to an
 * Apply* method that changes Stats, fills in text tokens and returns the message to show. A null
 * message means the event had no effect.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapEvents : MonoBehaviour {
	/// <summary>
	/// Assigned in Start and cleared in OnDestroy, so Instance is null before Start runs and after
	/// the object is destroyed.
	/// </summary>
	private static MapEvents instance;

	/// <summary>
	/// Relative category weights set in the inspector. They are only read in Start, so changing
	/// them later does not affect rolls, because the cumulative sums are already fixed.
	/// </summary>
	public float EventWeightNothing;
	public float EventWeightResource;
	public float EventWeightSickness;
	public float EventWeightPOI;
	public float EventWeightWeather;
	public float EventWeightTombstone;
	public float EventWeightCombat;


	//weights sums
	private float _sumNothing;
	/// <summary>
	/// Upper bound of each category's band on a line from 0 to _totalWeight. Each value is the
	/// previous category's bound plus that category's own weight.
	/// </summary>
	private float _sumResource;
	private float _sumSickness;
	private float _sumPOI;
	private float _sumWeather;
	private float _sumTombstone;
	private float _sumCombat;

	/// <summary>
	/// Sum of all seven scaled weights. It equals _sumCombat because both add the weights in the
	/// same order.
	/// </summary>
	private float _totalWeight;
	
	private float _expansionStarts; //holds the point at which expansion resources start
	
	
	//resource sums
	private List<float> _resourceSums;
	/// <summary>
	/// Running totals, one per list entry and parallel to its list. Entry i is the summed weight of
	/// items 0 through i, so the first entry whose value is at least the roll marks the chosen
	/// item.
	/// </summary>
	private List<float> _sicknessSums;
	private List<float> _weatherSums;

	/// <summary>
	/// Final running total of each list, used as the upper bound of that list's roll.
	/// </summary>
	private float _resourceTotal;
	private float _sicknessTotal;
	private float _weatherTotal;

	public List<EventResource> EventResourceList;
	
	/// <summary>
	/// Its running sums are appended after the base list's sums in _resourceSums only when the
	/// expansion is owned, so they are never rolled without it.
	/// </summary>
	public List<EventResource> ExpansionEventResourceList; // Has to be in code because it's possible to change game modes with expansion.
	
	public List<EventSickness> EventSicknessList;
	
	public List<EventWeather> EventWeatherList;

	public List<EventCombat> EventCombatList;

	/// <summary>
	/// Read-only access to the live component.
	/// </summary>
	public static MapEvents Instance{
		get{
			return instance;
		}
	}

	/// <summary>
	/// Drops the static reference and the event lists so nothing keeps them alive after the object
	/// is destroyed.
	/// </summary>
	void OnDestroy(){
		instance = null;
		EventResourceList = null;
		ExpansionEventResourceList = null;
		EventSicknessList = null;
		EventWeatherList = null;
		EventCombatList = null;
	}
	// Use this for initialization
	void Start () {
		// Every weight change below must happen before the sums are built further down, because
		// the sums are snapshots of the weights.
		instance = this;
		//for modified events
		if( Stats.Halloween) {
			// Takes 5 from the nothing weight and adds 7 to the resource weight, so the total
			// grows by 2.
			EventWeightNothing -= 5;
			EventWeightResource += 7;
		}
		// Endless mode uses its own multipliers in place of the difficulty switch, not in addition
		// to it.
		if( Stats.Endless ) {
			EventWeightNothing *= 0.8f;  //should still be higher than everything else, but lower than easy since endless never get's let up on the player.
			EventWeightSickness *= 1.2f;
			EventWeightWeather *= 1.2f;
			EventWeightCombat *= 1.1f;
		} else {
			switch (Stats.Difficulty) {
			// Easy: fewer harmful events. For example, a nothing weight of 50 becomes 70 and a
			// sickness weight of 10 becomes 8.
			case 1: 
				EventWeightNothing *= 1.4f;
				EventWeightSickness *= 0.8f;
				EventWeightWeather *= 0.8f;
				EventWeightCombat *= 0.8f;
				break;
			// Normal keeps the inspector weights. Any difficulty value not listed also leaves them
			// unchanged.
			case 2: break;
			case 3: 
				EventWeightNothing *= 0.8f; //should still be higher than everything else, but lower than easy.
				EventWeightSickness *= 1.2f;
				EventWeightWeather *= 1.2f;
				EventWeightCombat *= 1.1f;
				break;
			case 4:
				EventWeightNothing *= 0.8f;
				EventWeightSickness *= 1.4f;
				EventWeightWeather *= 1.4f;
				EventWeightCombat *= 1.2f;
				break;
			}
		}

		//For endless modifiers.
		if(EndlessModifiers.Instance.CheckModifierOn("Bad Weather")) {
			// Modifiers stack on the earlier scaling. For example, a weather weight of 10 on
			// difficulty 3 becomes 12, then 18 here.
			EventWeightWeather *= 1.5f;
		}
		
		if(EndlessModifiers.Instance.CheckModifierOn("Fortitude")) {
			EventWeightSickness *= 0.5f;
		}

		//set sums
		_sumNothing = EventWeightNothing;
		// This order (nothing, resource, sickness, POI, tombstone, weather, combat) defines the
		// bands and must match the order of checks in GetPendingEvent. With weights 50, 20, 10, 5,
		// 5, 5 and 5, the bounds are 50, 70, 80, 85, 90, 95 and 100.
		_sumResource = _sumNothing + EventWeightResource;
		_sumSickness = _sumResource + EventWeightSickness;
		_sumPOI = _sumSickness + EventWeightPOI;
		_sumTombstone = _sumPOI + EventWeightTombstone;
		_sumWeather = _sumTombstone + EventWeightWeather;
		_sumCombat = _sumWeather + EventWeightCombat;

		//set totals
		_totalWeight = EventWeightNothing + EventWeightResource + EventWeightSickness + EventWeightPOI + EventWeightTombstone + EventWeightWeather + EventWeightCombat;

		// Rebuilt from empty; the totals are added to from their starting value of zero.
		_resourceSums = new List<float>();
        _sicknessSums = new List<float>();
        _weatherSums = new List<float>();

        // For base resource weights 3 and 2, _resourceSums becomes [3, 5] and _resourceTotal
        // becomes 5.
        foreach (var item in EventResourceList) {
            _resourceTotal += item.Weight;
            _resourceSums.Add(_resourceTotal);
        }
			// Continuing the example, _expansionStarts is 5, and one expansion item with weight 4
			// appends 9, making _resourceTotal 9.
			if( Stats.bOwnsEndlessExpansion ){
				_expansionStarts = _resourceTotal;
				foreach (var item in ExpansionEventResourceList) {
					_resourceTotal += item.Weight;
					_resourceSums.Add(_resourceTotal);
				}
			}

        // Same running-sum scheme as the resource list, with no expansion part.
        foreach (var item in EventSicknessList) {
            _sicknessTotal += item.Weight;
            _sicknessSums.Add(_sicknessTotal);
        }

        foreach (var item in EventWeatherList) {
            _weatherTotal += item.Weight;
            _weatherSums.Add(_weatherTotal);
        }

	}


	/// <summary>
	/// Returns the next event to show, or null. An empty PendingEvent (no mapEvent) stands for
	/// nothing happening.
	/// </summary>
	public PendingEvent GetPendingEvent() {
		// During the tutorial, states 9, 10 and 11 each yield a fixed event and advance the state
		// by one. State 11 also saves. In any other state the normal roll below runs.
		if (Stats.bTutorial){
			if (Stats.TutorialState == 9) {
			Stats.TutorialState = 10;
				return GenerateBrokenArm();
			} else if (Stats.TutorialState == 10){
			Stats.TutorialState = 11;
				return GenerateDysentery();

			} else if (Stats.TutorialState == 11){
			Stats.TutorialState = 12;
			Stats.Save();
				return GenerateZombieBite();
			}
		}
        // Unity's float Range includes both ends, so num can equal _totalWeight and still land in
        // the last band.
        float num = Random.Range(0, _totalWeight);
        

        // Bands are checked from lowest to highest, so the first bound at or above num wins. With
        // the bounds 50, 70, 80 and so on, a roll of 72.3 fails the first two checks and picks
        // sickness.
        if (num <= _sumNothing) {
        	Debug.Log(num + " Nothing");
            return new PendingEvent();
        } 

        if (num <= _sumResource) {
        	Debug.Log(num + " Resource");
            return GetResourceEvent();
        } 

        if (num <= _sumSickness) {
        	Debug.Log(num + " Sickness");
            return GetSicknessEvent();
        }

        if (num <= _sumPOI) {
        	Debug.Log(num + " POI");
            return GetPOIEvent();
        } 

        if (num <= _sumTombstone) {
        	Debug.Log(num + " Tombstone");
            return GetTombstoneEvent();
        } 

        if (num <= _sumWeather) {
        	Debug.Log(num + " Weather");
            return GetWeatherEvent();
        } 

        if (num <= _sumCombat) {
        	Debug.Log(num + " Combat");
            return GetCombatEvent();
        }
        Debug.LogError("GetEvent error!");
        return null;
    }

	/// <summary>
	/// Rolls one resource event by weight, applies car-part substitutions, and for time events
	/// changes GPS speed right away.
	/// </summary>
	public PendingEvent GetResourceEvent() {
		//generate a num between 0 and _resourceTotal
		float num = Random.Range(0, _resourceTotal);
		PendingEvent evt = new PendingEvent();
		EventResource resEvt = null;
		
		//now check the sums to see which resource this will trigger
		if( Stats.bOwnsEndlessExpansion && num > _expansionStarts ){
			// Expansion sums sit after the base ones, so the index is offset by the base count. In
			// the running example, a roll of 6 (above 5) checks _resourceSums[0 + 2] = 9 and picks
			// expansion item 0.
			int base_length = EventResourceList.Count; 
			for (int i = 0; i < ExpansionEventResourceList.Count; i++) {
				if (num <= _resourceSums[i + base_length]){
					resEvt = ExpansionEventResourceList[i];
	                break;
				}
            }
		} else{
			// Rolls at or below _expansionStarts, or any roll without the expansion, search only
			// the base entries.
			for (int i = 0; i < EventResourceList.Count; i++) {
				if (num <= _resourceSums[i]){
					resEvt = EventResourceList[i];
	                break;
				}
	        }
	    }

        // The amount is a float drawn between MinMax.x and MinMax.y, both included. Its sign
        // decides gain or loss.
        evt.num = Random.Range(resEvt.MinMax.x, resEvt.MinMax.y); //Win or loss, as determined by MapEvents
        evt.mapEvent = resEvt;

        // The recursive call starts a fresh roll, so it repeats until the text has no [Halloween]
        // tag outside Halloween mode.
        if (!Stats.Halloween && evt.mapEvent.Text.Contains("[Halloween]")) return GetResourceEvent(); //Inelegant, but it has to return a valid event.

		//for modified events
		if(Stats.FrontCarPart != null && evt.mapEvent.Text == "Heavy rubble has rendered your car stuck.") {
			// When a matching part is fitted, the event is swapped for a blank EventResource with
			// num 0. Its custom message is what ApplyResourceEvent shows instead of Text.
			if(Stats.FrontCarPart.name == "Cowcatcher") {
				evt.message = "You plow through some rubble.";
				evt.num = 0;
				evt.mapEvent = new EventResource();
			}
		} else if(Stats.FrontCarPart != null && evt.mapEvent.Text == "You spend some time cleaning zombie guts out of the car.") {
			if(Stats.FrontCarPart.name == "Cowcatcher") {
				evt.message = "You plow through some corpses.";
				evt.num = 0;
				evt.mapEvent = new EventResource();
			}
		} else if(Stats.FrontCarPart != null && evt.mapEvent.Text == "Broken down cars block the road. Navigating the debris takes an hour.") {
			if(Stats.FrontCarPart.name == "Cowcatcher") {
				evt.message = "You plow through cars blocking the road.";
				evt.num = 0;
				evt.mapEvent = new EventResource();
			}
		} else if(Stats.FrontCarPart != null && evt.mapEvent.Text == "A military blockade impedes your progress for an hour.") {
			if(Stats.FrontCarPart.name == "Cowcatcher") {
				evt.message = "You plow through a military blockade.";
				evt.num = 0;
				evt.mapEvent = new EventResource();
			}
		} else if(Stats.MiscCarPart != null && (evt.mapEvent.Text == "You get lost on a back country road for an hour." || evt.mapEvent.Text == "[Player] was holding the map upside down. You go an hour out of the way.")) {
			if(Stats.MiscCarPart.name == "GPS") {
				evt.message = "You almost lose the road but your GPS guides you back.";
				evt.num = 0;
				evt.mapEvent = new EventResource();
			}
		} else if(Stats.MiscCarPart != null && (evt.mapEvent.Text == "You took a wrong turn." || evt.mapEvent.Text == "You aren't sure which way to go. You lose an hour bickering with [Player].")) {
			if(Stats.MiscCarPart.name == "GPS") {
				evt.message = "You almost take a wrong turn but the GPS keeps you on track.";
				evt.num = 0;
				evt.mapEvent = new EventResource();
			}
		} else if(Stats.TopCarPart != null && (evt.mapEvent.Text == "A gas can fell off the car and spilled." || evt.mapEvent.Text == "A fuel can went missing.")) {
			if(Stats.TopCarPart.name == "Carrier") {
				evt.message = "You hit a nasty bump but your carrier keeps anything from falling off.";
				evt.num = 0;
				evt.mapEvent = new EventResource();
			}
		} else if(Stats.TopCarPart != null && (evt.mapEvent.Text == "You scare off a bandit siphoning your gas tank." || evt.mapEvent.Text == "You discover one of your gas tanks is filled with water.")) {
			if(Stats.TopCarPart.name == "Carrier") {
				evt.message = "You catch a bandit trying to steal gas cans but the carrier is locked tight.";
				evt.num = 0;
				evt.mapEvent = new EventResource();
			}
		} else if(Stats.TopCarPart != null && (evt.mapEvent.Text == "[Player] was bitten by a zombie." || evt.mapEvent.Text == "[Player] walks off to take a piss and comes back with a bite wound.")) {
			// Random.Range(0, 2) with ints returns 0 or 1, so armored windows block these bites
			// half the time.
			if(Stats.TopCarPart.name == "Armored Windows" && Random.Range(0, 2) == 1) {
				evt.message = "[Player] almost gets bit by a passing zombie but the armored windows keeps them safe.";
				evt.num = 0;
				evt.mapEvent = new EventResource();
			}
		}

		//Special Case - Must be calculated here so the UI can properly display it.
		if (evt.mapEvent.Resource == eResource.Time) {
			// num is cast to int, which truncates it. For example, a num of 2.7 gives a multiplier
			// of 1 + 2, tripling the speed.
			GPS.Instance.MoveSpeed = GPS.Instance.MoveSpeed * (1 + (int)evt.num);
		}

        return evt;
    }

    /// <summary>
    /// Weighted pick from the sickness list. The affected party member is chosen later, in
    /// ApplySicknessEvent.
    /// </summary>
    public PendingEvent GetSicknessEvent() {

        float num = Random.Range(0, _sicknessTotal);
        PendingEvent evt = new PendingEvent();
        EventSickness resEvt = null;

        //now check the sums to see which resource this will trigger
        for (int i = 0; i < EventSicknessList.Count; i++) {
            if (num <= _sicknessSums[i]) {
                resEvt = EventSicknessList[i];
                break;
            }
        }
        evt.mapEvent = resEvt;
        return evt;
    }

    /// <summary>
    /// Builds a fresh EventPOI, which ApplyPendingEvent does not handle, so only the message is
    /// shown.
    /// </summary>
    public PendingEvent GetPOIEvent() {

        PendingEvent evt = new PendingEvent();

        evt.mapEvent = new EventPOI(); //Special KnownEvent

        // The int overload excludes the upper bound, so q is 0 to 3 and each case below is
        // reachable.
        int q = Random.Range(0, 4);
        switch (q) {
            case 0:
                evt.message = "It looks like something interesting is happening off to the side of the road. Would you like to get out and look?";
                break;
            case 1:
                evt.message = "Something catches your eye off the road. Would you like to get out and investigate?";
                break;
            case 2:
                evt.message = "You notice something going on a ways off from the road. Will you get out and look?";
                break;
            case 3:
                evt.message = "You think you see something going on in the distance. Will you get out of the car to investigate?";
                break;
        }

        return evt;
    }

    /// <summary>
    /// Same pattern as GetPOIEvent, using an EventTombstone.
    /// </summary>
    public PendingEvent GetTombstoneEvent() {

        PendingEvent evt = new PendingEvent();

        evt.mapEvent = new EventTombstone(); //Special KnownEvent

        int q = Random.Range(0, 4);

        switch (q) {
            case 0:
                evt.message = "You see a tombstone by the side of the road. Would you like to stop and investigate?";
                break;
            case 1:
                evt.message = "You see the remains of another party before you. Would you like to stop and look?";
                break;
            case 2:
                evt.message = "You see the grave of some poor soul buried at the side of the road. Will you stop to look?";
                break;
            case 3:
                evt.message = "There is a tombstone in the distance. Will you get out and look?";
                break;
        }

        return evt;
    }

    /// <summary>
    /// Uniform pick from the combat list; combat entries carry no weight.
    /// </summary>
    public PendingEvent GetCombatEvent() {
        PendingEvent evt = new PendingEvent();
        int q = Random.Range(0, EventCombatList.Count);
        evt.mapEvent = EventCombatList[q];
        evt.message = evt.mapEvent.Text;
        // This null is returned to GetPendingEvent's caller, just like the nothing-else path.
        if (evt.mapEvent.Combat == "Hostage" && Stats.RandomPartyMember(ref Stats.players[0]) == null) return null; //You can only be held up if you have party.
        return evt;
    }

    /// <summary>
    /// Weighted pick from the weather list. Outside endless mode the pick must also suit the
    /// current position and time.
    /// </summary>
    public PendingEvent GetWeatherEvent() {
        PendingEvent evt = new PendingEvent();
        evt.mapEvent = new EventWeather();

        bool found = false;
        // Rerolls until a pick passes both checks below.
        if( !Stats.Endless ){
        	while (!found) {
            float num = Random.Range(0, _weatherTotal);

            //now check the sums to see which resource this will trigger
            for (int i = 0; i < EventWeatherList.Count; i++) {
                if (num <= _weatherSums[i]) {
                    evt.mapEvent = EventWeatherList[i];
                    break;
                }
            }

            //now verify location
            foreach (var item in evt.mapEvent.PossibleLocations) {
                // Bounds are inclusive. For example, the range (100, 300) accepts Stats.Distance
                // values from 100 through 300.
                if (Stats.Distance >= item.x && Stats.Distance <= item.y) {
                    found = true;
                }
            }

            // This rejects a heat pick unless Stats.Time is exactly 8.
            if (evt.mapEvent.WeatherCondition == eWeather.Heat) {
                if (Stats.Time < 8 || Stats.Time > 8) {
                    found = false;
                }
            }
        }
        } else {	//There's no need to reroll a valid weather type in endless.
		// A single weighted pick with no location or time check.
		float num = Random.Range(0, _weatherTotal);

            //now check the sums to see which resource this will trigger
            for (int i = 0; i < EventWeatherList.Count; i++) {
                if (num <= _weatherSums[i]) {
                    evt.mapEvent = EventWeatherList[i];
                    break;
                }
            }
        }
    

        // Default message; a fitted part that counters the condition replaces it below.
        evt.message = evt.mapEvent.Text;

        // Each check tests a different weather condition, so at most one of these replacements
        // applies.
        if(Stats.FrontCarPart != null && evt.mapEvent.WeatherCondition == eWeather.Fog && Stats.FrontCarPart.name == "Fog Lights") {
			evt.message = "A heavy fog rolls in but your fog lights make the path clear.";
		} if(Stats.BottomCarPart != null && evt.mapEvent.WeatherCondition == eWeather.Blizzard && Stats.BottomCarPart.name == "Snow Tires") {
			evt.message = "You get caught in a blizzard. The cold will tax your health but your snow tires keep you moving at your pace.";
		} if(Stats.BottomCarPart != null && evt.mapEvent.WeatherCondition == eWeather.Rain && Stats.BottomCarPart.name == "Rain Tires") {
			evt.message = "It starts raining heavily but your rain tires take care of that problem.";
		} if(Stats.BottomCarPart != null && evt.mapEvent.WeatherCondition == eWeather.Sand && Stats.BottomCarPart.name == "Offroad Tires") {
			evt.message = "A sandstorm kicks up but your offroad tires mean it's not a problem.";
		} if(Stats.TopCarPart != null && evt.mapEvent.WeatherCondition == eWeather.Heat && Stats.TopCarPart.name == "Tinted Windows") {
			evt.message = "Your tinted windows keep you protected from the heat wave.";
		}

        return evt;
    }

    /// <summary>
    /// Used by tutorial state 11. It takes the first resource event flagged Infect; if there is
    /// none, mapEvent stays null.
    /// </summary>
    public PendingEvent GenerateZombieBite() {
        PendingEvent evt = new PendingEvent();
        EventResource resEvt = null;
        for (int i = 0; i < EventResourceList.Count; i++) {
            if (EventResourceList[i].Infect){
                resEvt = EventResourceList[i];
                break;
            }
        }
        evt.mapEvent = resEvt;
        return evt;
    }

    /// <summary>
    /// Used by tutorial state 9. It finds the event by its exact text, so editing that text in the
    /// inspector breaks the lookup.
    /// </summary>
    public PendingEvent GenerateBrokenArm() {
        PendingEvent evt = new PendingEvent();
        EventResource resEvt = null;
        for (int i = 0; i < EventResourceList.Count; i++) {
            if (EventResourceList[i].Text == "[Player] has a broken arm."){
                resEvt = EventResourceList[i];
                break;
            }
        }
        evt.mapEvent = resEvt;
        return evt;
    }

    /// <summary>
    /// Used by tutorial state 10. It matches the sickness by its exact lowercase name.
    /// </summary>
    public PendingEvent GenerateDysentery() {
        PendingEvent evt = new PendingEvent();
        EventSickness resEvt = null;
        for (int i = 0; i < EventSicknessList.Count; i++) {
            if (EventSicknessList[i].Name == "dysentery"){
                resEvt = EventSicknessList[i];
                break;
            }
        }
        evt.mapEvent = resEvt;
        return evt;
    }

    /// <summary>
    /// Builds the same tombstone event kind as GetTombstoneEvent, with one fixed message.
    /// </summary>
    public PendingEvent GetMyTombstone() {
        return new PendingEvent() {
            mapEvent = new EventTombstone(),
            message = "You see a familiar looking tombstone. The mere sight of it sends chills up your spine. Will you get out and look?",
        };
    }

    /// <summary>
    /// Routes by event kind. POI, tombstone and special events return null because they are not
    /// applied here.
    /// </summary>
    public string ApplyPendingEvent(PendingEvent pe) {
        switch (pe.mapEvent.EventKind) {
            case eEvent.Resource:
                return ApplyResourceEvent(pe);
            case eEvent.Sickness:
                return ApplySicknessEvent(pe);
            case eEvent.Weather:
                return ApplyWeatherEvent(pe);
            case eEvent.Combat:
                return ApplyCombatEvent(pe);
            default:
                return null;
        }
    }

    /// <summary>
    /// Applies a resource event to Stats and party members, then resolves the [Player], [car part],
    /// [resource] and [Halloween] tokens. It returns null when the event is dropped.
    /// </summary>
    public string ApplyResourceEvent(PendingEvent pe) {
        bool isNothing = false;
        bool isCarPart = false;
        bool brokenCarPart = false;
        eResource resource = pe.mapEvent.Resource;

        // Drops events flagged NotP1 that name a player when RandomPartyMember(ref
        // Stats.players[0]) finds no one, except in the tutorial.
        if (pe.mapEvent.NotP1 && pe.mapEvent.Text.Contains("[Player]") && !Stats.bTutorial 
            && Stats.RandomPartyMember(ref Stats.players[0]) == null) return null;

        // A Nothing resource means "lose or gain something random the player has." The amount is
        // then recomputed through Stats.GetResourceAmount and kept at least 1 for gains, or at
        // most -1 for losses, so it never rounds to zero.
        if (resource == eResource.Nothing) { //determine random resource to take
            isNothing = true;
            resource = RandomResource();
            if (resource == eResource.Nothing) { //if we don't have any resources to lose
                return null;
            };

            //Need to set num here for the display, so it doesn't take too little or too much repairing.
            if (pe.num > 0) pe.num = Mathf.Max(1, Stats.GetResourceAmount(resource, pe.num));
            else pe.num = Mathf.Min(-1, Stats.GetResourceAmount(resource, pe.num));
        } else if (resource == eResource.CarParts || resource == eResource.Battery || resource == eResource.Muffler || resource == eResource.Tire) {
            if (!isNothing) isCarPart = true; //If it's nothing, random resource is about to be something.
            // A generic CarParts event becomes one specific part the car has, or Nothing if it has
            // none.
            if (resource == eResource.CarParts) resource = RandomCarPart();

            //parts saving
            if (resource == eResource.Muffler && Stats.BackCarPart != null) {
                if (Stats.BackCarPart.name == "Nev-R-Break Muffler") {
                    return null;
                } else if (Stats.BackCarPart.name == "Sup-R-Last Muffler") {
                    if (Random.Range(0, 2) == 1) return null;
                }
            } else if (resource == eResource.Tire && Stats.BottomCarPart != null) {
                if (Stats.BottomCarPart.name == "Nev-R-Break Tires") {
                    return null;
                } else if (Stats.BottomCarPart.name == "Sup-R-Last Tires") {
                    if (Random.Range(0, 2) == 1) return null;
                }
            } else if (resource == eResource.Battery && Stats.FrontCarPart != null) {
                if (Stats.FrontCarPart.name == "Nev-R-Break Battery") {
                    return null;
                } else if (Stats.FrontCarPart.name == "Sup-R-Last Battery") {
                    if (Random.Range(0, 2) == 1) return null;
                }
            }

            // RandomCarPart found no installed part.
            if (resource == eResource.Nothing) { //No car parts.
                return null;
            }
        }

        // Time events changed GPS speed in GetResourceEvent, so no stock is changed here.
        if (resource == eResource.Time) {
        } else {
            if (isCarPart) {
                // With zero spares and a loss, the part breaks. The clamp below then sets num to
                // -0, so no stock is taken.
                if (Stats.GetResource(resource) == 0 && pe.num < 0) { //If the player doesn't have the part, the car part breaks.
                    Stats.BreakCarPart(resource);
                    brokenCarPart = true;
                }
            } else if (resource != eResource.Nothing && IsNoChange(resource, pe.num) && string.IsNullOrEmpty(pe.message)) { //Event that doesn't change a resource count & is empty.
                return null;
            }

            // Keeps stock from going negative. For example, a loss of -5 with 3 on hand becomes
            // -3.
            if (-pe.num > Stats.GetResource(resource)) { //The event would deplete a resource beyond what the player has.
                pe.num = -Stats.GetResource(resource);
            }

            // Applies the final signed amount.
            Stats.GiveResource(resource, pe.num);
        }

        Debug.Log(pe.num + " " + resource);

        // Substituted events from GetResourceEvent already carry a message, which takes priority
        // over Text.
        if (string.IsNullOrEmpty(pe.message)) { //if a custom message isn't being displayed
            pe.message = pe.mapEvent.Text;
        }

        // Party-wide damage; the [Player] step below skips its own damage so the named member is
        // not hit twice.
        if (pe.mapEvent.TargetAll) {
            foreach (var item in Stats.players) {
                item.ChangeHealth(-pe.mapEvent.Damage);
            }
        }

        // Car damage uses the same Damage value as player damage.
        if (pe.mapEvent.TargetCar) {
            Stats.CarHealth -= pe.mapEvent.Damage;
        }
        
        // Grants a random car upgrade through Stats.AttemptGiveCarUpgrade.
        if(pe.mapEvent.CarUpgrade) {
        	Stats.AttemptGiveCarUpgrade(Stats.GetRandomCarUpgrade());
        }


        // The member is chosen only when the text names one, so a single member gets the
        // per-player damage and the infection.
        if (pe.message.Contains("[Player]")) {
            PartyMember partyMember;
            // The tutorial always targets players[1].
            if (Stats.bTutorial) {
                partyMember = Stats.players[1];
            } else if (pe.mapEvent.NotP1) { //certain events cannot be applied randomly to p1.
                partyMember = Stats.RandomPartyMember(ref Stats.players[0]);
            } else {
                partyMember = Stats.RandomPartyMember();
            }

            // Runs before the token is replaced because ChuckNorrisException matches whole
            // messages that still contain "[Player]".
            if (partyMember.playerName.ToLower() == "chuck norris"){
            	pe.message = ChuckNorrisException(pe.message);
            }

            pe.message = pe.message.Replace("[Player]", partyMember.playerName);

            if (!pe.mapEvent.TargetAll){ //no double damage.
                partyMember.ChangeHealth(-pe.mapEvent.Damage); //negative health because damage
            }
            // Passes the event's Infect flag whether it is true or false.
            partyMember.Infect(pe.mapEvent.Infect);
        }

        if (pe.message.Contains("[car part]")) {
            // When the part broke, the whole message is replaced rather than filled in.
            if (brokenCarPart) {
                pe.message = "A " + Stats.GetResourceString(resource) + " has broken. You don't have the supplies to replace it. Try trading for one.";
            } else {
                pe.message = pe.message.Replace("[car part]", Stats.GetResourceString(resource, pe.num));
            }
        } else if (isCarPart) {
            // Car-part events without the token get a suffix telling whether spares covered the
            // loss.
            if (brokenCarPart) {
                pe.message += " You don't have the supplies to replace it. Try trading for one.";
            } else {
                pe.message += " You replace it from supplies.";
            }
        }
        // Uses the absolute amount. For example, a num of -3 food gives "3 " followed by the
        // resource name for -3.
        if (pe.message.Contains("[resource]")) {
            pe.message = pe.message.Replace("[resource]", Mathf.Abs(pe.num) + " " + Stats.GetResourceString(resource, pe.num)); //no signage
        }
        // Removes the tag so it is never shown.
        if (pe.message.Contains("[Halloween]")) {
            pe.message = pe.message.Replace("[Halloween]", string.Empty);
        }

        return pe.message;
    }
    
    /// <summary>
    /// Swaps certain exact messages for alternate ones. Two of them also add progress to an
    /// achievement. Any other message is returned unchanged.
    /// </summary>
    public string ChuckNorrisException(string message){
    	if (message == "[Player] was bitten by a zombie."){
    		return "[Player] bit a zombie.";
    	} else if (message == "[Player] has a broken arm."){
    		return "[Player] did an awesome karate chop that broke his arm.";
    	} else if (message == "[Player] has a broken leg."){
    		return "[Player] did a spinning kick in the car and broke his leg.";
    	} else if (message == "[Player] wandered off and can't be found." || message == "[Player] gets out to take a piss. They never return."){
    		
    		//Easter Egg! He's like Cthulu
    		AchievementManager.UpdateAchievementProgress(AchievementManager.EAchievementNames.ACH_ChuckNorris, 1);
    		return "Suddenly, you spot an incoming nuclear missile. [Player] knows what must be done. He bursts from the roof of the car and grapples the missile, dragging it into space with him. After a moment of silence you see a radiant burst of light. You look to the sky and shed a single tear.";
    	} else {
    		return message;
    	}
    }

    /// <summary>
    /// Makes one party member sick. It returns null when no eligible member is found.
    /// </summary>
    public string ApplySicknessEvent(PendingEvent pe) {
        PartyMember targetPlayer;
        if (Stats.bTutorial) {
            targetPlayer = Stats.players[1]; //The injured player
        } else {
            // Outside the tutorial, only members Stats.RandomHealthyPartyMember returns can be
            // picked.
            targetPlayer = Stats.RandomHealthyPartyMember();
        }
        if (targetPlayer == null) {
            return null;
        }
        targetPlayer.condition = eCondition.Sick;
        // Infected members get the infected variant, if the event defines one, and two extra terms
        // of sickness.
        if(targetPlayer.infected && !string.IsNullOrEmpty(pe.mapEvent.InfectName)) {
            targetPlayer.sickness = pe.mapEvent.InfectName;
            targetPlayer.sicknessTerm = pe.mapEvent.Length + 2;
        } else {
            targetPlayer.sickness = pe.mapEvent.Name;
            targetPlayer.sicknessTerm = pe.mapEvent.Length;
        }
        // In Halloween mode, exhaustion is renamed and gets its own message.
        if (Stats.Halloween && pe.mapEvent.Name == "exhaustion") {
            targetPlayer.sickness = "too much candy";
            pe.message = targetPlayer.playerName + " ate too much candy and got an upset tummy.";
        } else if (targetPlayer.playerName.ToLower() == "chuck norris"){
        	// The capitalization assumes a non-empty sickness name; an empty one would make
        	// Substring throw.
        	string sickness = targetPlayer.sickness;
        	//Capitalize the first letter
        	sickness = sickness.Substring(0, 1).ToUpper() + sickness.Substring(1, sickness.Length - 1);
        	pe.message = sickness + " has " + targetPlayer.playerName;
        } else {
            pe.message = targetPlayer.playerName + " has " + targetPlayer.sickness;
        }

        return pe.message;

    }

    /// <summary>
    /// Hands the condition and its length to Stats.ChangeWeather and shows the event text.
    /// </summary>
    public string ApplyWeatherEvent(PendingEvent pe) {
        //Apply special effects here
        Stats.ChangeWeather(pe.mapEvent.WeatherCondition, pe.mapEvent.Length);

        pe.message = pe.mapEvent.Text;

        return pe.message;
    }

    /// <summary>
    /// Fills in the [Player] token for combat text and records the chosen member in
    /// GameManager.TargetPlayer for later combat handling.
    /// </summary>
    public string ApplyCombatEvent(PendingEvent pe) {

        if (pe.message.Contains("[Player]")) {
            PartyMember partyMember = Stats.RandomPartyMember(ref Stats.players[0]);
            // Clears the target and returns null so the combat is dropped instead of proceeding
            // without a valid member.
            if (partyMember == null){ //Prevents total party wipe.
            	GameManager.TargetPlayer = null;
                return null;
            } 

            pe.message = pe.message.Replace("[Player]", partyMember.playerName);
            GameManager.TargetPlayer = partyMember;
        }

        return pe.message;
    }

    /// <summary>
    /// True when the player has none of the resource and the event would not add any.
    /// </summary>
    public bool IsNoChange(eResource resource, float num) {
        if (Stats.GetResource(resource) == 0 && num <= 0) return true;
        //else
        return false;
    }

    /// <summary>
    /// Uniform pick among the nine listed resources with positive stock. It returns Nothing when
    /// all are empty.
    /// </summary>
    public eResource RandomResource() {
        List<eResource> resources = new List<eResource>();

        if (Stats.Ammo > 0)
            resources.Add(eResource.Ammo);
        if (Stats.Battery > 0)
            resources.Add(eResource.Battery);
        if (Stats.Food > 0)
            resources.Add(eResource.Food);
        if (Stats.Fuel > 0)
            resources.Add(eResource.Fuel);
        if (Stats.Medkit > 0)
            resources.Add(eResource.Medkit);
        if (Stats.Money > 0)
            resources.Add(eResource.Money);
        if (Stats.Muffler > 0)
            resources.Add(eResource.Muffler);
        if (Stats.Scrap > 0)
            resources.Add(eResource.Scrap);
        if (Stats.Tire > 0)
            resources.Add(eResource.Tire);

        if (resources.Count > 0)
            return resources[Random.Range(0, resources.Count)];

        //else
        return eResource.Nothing;
    }

    /// <summary>
    /// Uniform pick among installed muffler, battery and tire. It returns Nothing when none are
    /// installed.
    /// </summary>
    public eResource RandomCarPart() {
        List<eResource> resources = new List<eResource>();

        if (Stats.HasMuffler)
            resources.Add(eResource.Muffler);
        if (Stats.HasBattery)
            resources.Add(eResource.Battery);
        if (Stats.HasTire)
            resources.Add(eResource.Tire);

        if (resources.Count > 0)
            return resources[Random.Range(0, resources.Count)];

        //else
        return eResource.Nothing;
    }
}

/// <summary>
/// An event waiting to be shown and applied: the source event, an optional custom message and a
/// signed amount.
/// </summary>
[System.Serializable]
public class PendingEvent {
    public string message;
    public MapEvent mapEvent;
    /// <summary>
    /// Signed amount: positive adds to a resource and negative removes from it.
    /// </summary>
    public float num;

    /// <summary>
    /// A missing mapEvent counts as Special, so an empty nothing event has a kind.
    /// </summary>
    public eEvent GetEventKind() {
        if (mapEvent == null) return eEvent.Special;
        return mapEvent.EventKind;
    }
}

/// <summary>
/// Base for every event type. Each public property forwards to a virtual getter whose default
/// (null, zero, false, Nothing, Normal or Special) applies to subclasses that do not override it.
/// </summary>
[System.Serializable]
public class MapEvent {
    public eEvent EventKind => GetEventKind();

    protected virtual eEvent GetEventKind() {
        return eEvent.Special;
    }

    public string Text => GetText();

    protected virtual string GetText() {
        return null;
    }

    public eResource Resource => GetResource();

    protected virtual eResource GetResource() {
        return eResource.Nothing;
    }

    public Vector2 MinMax => GetMinMax();

    protected virtual Vector2 GetMinMax() {
        return new Vector2(0, 0);
    }

    public int Damage => GetDamage();

    protected virtual int GetDamage() {
        return 0;
    }

    public bool TargetAll => GetTargetAll();

    protected virtual bool GetTargetAll() {
        return false;
    }

    public bool NotP1 => GetNotP1();

    protected virtual bool GetNotP1() {
        return false;
    }

    public bool TargetCar => GetTargetCar();

    protected virtual bool GetTargetCar() {
        return false;
    }

    public bool Infect => GetInfect();

    protected virtual bool GetInfect() {
        return false;
    }
    
    public bool CarUpgrade => GetCarUpgrade();

    protected virtual bool GetCarUpgrade() {
        return false;
    }

    public string Name => GetName();

    protected virtual string GetName() {
        return null;
    }

    public string InfectName => GetInfectName();

    protected virtual string GetInfectName() {
        return null;
    }

    public int Length => GetLength();

    protected virtual int GetLength() {
        return 0;
    }

    public bool Infected => GetInfected();

    protected virtual bool GetInfected() {
        return false;
    }

    public eWeather WeatherCondition => GetWeatherCondition();

    protected virtual eWeather GetWeatherCondition() {
        return eWeather.Normal;
    }

    /// <summary>
    /// Inclusive (min, max) distance ranges. GetWeatherEvent iterates this in non-endless mode.
    /// </summary>
    public Vector2[] PossibleLocations => GetPossibleLocations();

    protected virtual Vector2[] GetPossibleLocations() {
        return null;
    }

    public int Animation => GetAnimation();

    protected virtual int GetAnimation() {
        return 0;
    }

    public string Combat => GetCombat();

    protected virtual string GetCombat() {
        return null;
    }
}

//Normal: If there's "[Player]" in the text:
//Changes health by damage amount in targeted player. If damage is false, the message is meant to mean someone died/got more injured (like using last resort),
//So the message needs to incorporate that.
[System.Serializable]
public class EventResource : MapEvent {
    /// <summary>
    /// These serialized fields share names with the inherited properties and hide them. Code
    /// holding a MapEvent reference reaches these values only through the overrides below.
    /// </summary>
    public string Text;
    public eEvent EventKind;
    /// <summary>
    /// Relative weight in the resource roll; Start adds it into _resourceSums.
    /// </summary>
    public float Weight;
    public eResource Resource;
    /// <summary>
    /// Range for the random amount. Negative values mean losses.
    /// </summary>
    public Vector2 MinMax;
    public int Damage;
    public bool TargetAll;
    /// <summary>
    /// Marks events whose [Player] must be picked with RandomPartyMember(ref Stats.players[0])
    /// instead of the plain RandomPartyMember.
    /// </summary>
    public bool NotP1;
    public bool TargetCar;
    public bool Infect;
    public bool CarUpgrade;

    protected override eEvent GetEventKind() {
        return EventKind;
    }

    protected override eResource GetResource() {
        return Resource;
    }

    protected override string GetText() {
        return Text;
    }

    protected override Vector2 GetMinMax() {
        return MinMax;
    }

    protected override int GetDamage() {
        return Damage;
    }

    protected override bool GetTargetAll() {
        return TargetAll;
    }

    protected override bool GetNotP1() {
        return NotP1;
    }

    protected override bool GetTargetCar() {
        return TargetCar;
    }

    protected override bool GetInfect() {
        return Infect;
    }

    protected override bool GetCarUpgrade() {
        return CarUpgrade;
    }

}

[System.Serializable]
public class EventSickness : MapEvent {
    /// <summary>
    /// InfectName and Length override the base getters. ApplySicknessEvent uses InfectName for
    /// already infected members.
    /// </summary>
    public string Name;
    public string InfectName;
    public float Weight;
    /// <summary>
    /// Sickness duration. Infected members get this plus 2.
    /// </summary>
    public int Length;
    public eEvent EventKind = eEvent.Sickness;

    protected override eEvent GetEventKind() {
        return EventKind;
    }

    protected override string GetName() {
        return Name;
    }

    protected override string GetInfectName() {
		return InfectName;
    }

    protected override int GetLength() {
        return Length;
    }
}

[System.Serializable]
public class EventPOI : MapEvent {
    /// <summary>
    /// POI events carry only their kind. GetPOIEvent supplies the message.
    /// </summary>
    public eEvent EventKind = eEvent.POI;

    protected override eEvent GetEventKind() {
        return EventKind;
    }
}

[System.Serializable]
public class EventTombstone : MapEvent {
    public eEvent EventKind = eEvent.Tombstone;

    protected override eEvent GetEventKind() {
        return EventKind;
    }
}

[System.Serializable]
public class EventWeather : MapEvent {
    /// <summary>
    /// Weather entry. Weight feeds _weatherSums, and PossibleLocations limits where it can be
    /// picked outside endless mode.
    /// </summary>
    public string Text;
    public eEvent EventKind = eEvent.Weather;
    public eWeather WeatherCondition;
    public float Weight;
    public Vector2[] PossibleLocations;
    public int Animation;
    public int Length;

    protected override eEvent GetEventKind() {
        return EventKind;
    }

    protected override string GetText() {
        return Text;
    }

    protected override eWeather GetWeatherCondition() {
        return WeatherCondition;
    }

    protected override int GetLength() {
        return Length;
    }

    protected override Vector2[] GetPossibleLocations() {
        return PossibleLocations;
    }

    protected override int GetAnimation() {
        return Animation;
    }
}

[System.Serializable]
public class EventCombat : MapEvent {
    public string Text;
    public eEvent EventKind = eEvent.Combat;
    /// <summary>
    /// Combat type. GetCombatEvent checks whether it equals "Hostage".
    /// </summary>
    public string Combat;

    protected override eEvent GetEventKind() {
        return EventKind;
    }

    protected override string GetText() {
        return Text;
    }

    protected override string GetCombat() {
        return Combat;
    }

}

[System.Serializable]
public class EventSpecial : MapEvent {
    /// <summary>
    /// Name is a plain field and GetName is not overridden, so the Name property read through a
    /// MapEvent reference returns null.
    /// </summary>
    public string Name;
    public eEvent EventKind = eEvent.Special;

    protected override eEvent GetEventKind() {
        return EventKind;
    }
}
