/*
 * Handles the road menu's buttons. TabBack returns to the road panel and, when leaving a city,
 * decides what happens next. In a normal game the current GPS landmark's flags choose between
 * fording, a chase fight or plain driving. In Endless mode a random roll chooses instead. Each
 * branch records the new location state in Stats and saves. The backdrop and road then re-check
 * their setting. SkullButton opens the skull panel inside the pause panel and tells it to come
 * back to this menu.
 */
using UnityEngine;

public class MenuPanel : MonoBehaviour {
	public BetterPanelManager _mainPanelManager;
	public GameObject _roadPanel;
	public GameObject _menuPanel;
	public GameObject pausePanel;
	public GameObject skullPanel;
	public BetterPanelManager pausePanelManager;
	public GameObject skullButton;
	public ApocoBackground backdrop;
	public ApocoBackground road;
	
	void OnDestroy()
	{
		_mainPanelManager = null;
		_roadPanel = null;
		this.backdrop = null;
		this.road = null;
	}
	
	/// <summary>
	/// Only hides the skull button outside Endless mode; it does not show it again here.
	/// </summary>
	void OnEnable() {
		if ( !Stats.Endless ) {
			skullButton.active = false;
		}
	}
	
	public void TabBack() {
		// The city flag is cleared first, so a later TabBack only swaps panels.
		if ( GameManager.AtCity ) {
			GameManager.AtCity = false;
			if ( !Stats.Endless ) {
				if ( GPS.Instance.CurrentLandmark().bFording ) {
					_mainPanelManager.BringIn( _roadPanel );
					GameManager.Transition( "Fording" );
					Stats.LocationState = (int)Stats.eMapLocation.LocationState_Fording;
					Stats.Save();
				}
				else if ( GPS.Instance.CurrentLandmark().bChased ) {
					_mainPanelManager.BringIn( _roadPanel );
					// The chase fight starts right away, but the saved state is Driving, so a
					// reload does not come back mid-chase.
					Stats.LaunchCombat( Stats.CombatTemplate.ChaseTemplate( 0.0f, 0, 0, 30, 0.0f, 0.0f, 0.0f, 5.0f, 35.0f, 0.0f, 5.0f, 35.0f, 1.0f, Stats.LocationType.LOC_NoOverride, "ChaseTemplate" ) );
					Stats.LocationState = (int)Stats.eMapLocation.LocationState_Driving;
					Stats.Save();
				}
				else {
					_mainPanelManager.BringIn( _roadPanel );
					Stats.LocationState = (int)Stats.eMapLocation.LocationState_Driving;
					Stats.Save();
				}
			}
			else {
				// The int overload of Random.Range excludes the upper bound, so i is 0 to 5. Case
				// 0 (ford) and case 1 (chase) each get a 1 in 6 chance, and the default (drive)
				// gets the other 4 in 6.
				int i = Random.Range( 0, 6 );
				switch ( i ) {
				case 0:
					_mainPanelManager.BringIn( _roadPanel );
					// With the "No Fording" modifier on, a fording roll turns into plain driving.
					if ( EndlessModifiers.Instance.CheckModifierOn( "No Fording" ) ) {
						Stats.LocationState = (int)Stats.eMapLocation.LocationState_Driving;
					}
					else {
						GameManager.Transition( "Fording" );
						Stats.LocationState = (int)Stats.eMapLocation.LocationState_Fording;
					}
					Stats.Save();
					break;
				case 1:
					_mainPanelManager.BringIn( _roadPanel );
					Stats.LaunchCombat( Stats.CombatTemplate.ChaseTemplate( 0.0f, 0, 0, 30, 0.0f, 0.0f, 0.0f, 5.0f, 35.0f, 0.0f, 5.0f, 35.0f, 1.0f, Stats.LocationType.LOC_NoOverride, "ChaseTemplate" ) );
					Stats.LocationState = (int)Stats.eMapLocation.LocationState_Driving;
					Stats.Save();
					break;
				default:
					_mainPanelManager.BringIn( _roadPanel );
					Stats.LocationState = (int)Stats.eMapLocation.LocationState_Driving;
					Stats.Save();
					break;
				}
			}
			// This runs after any of the six outcomes, so the scenery is refreshed for the next
			// leg of the trip.
			backdrop.CheckSetting();
			road.CheckSetting();
		}
		else {
			_mainPanelManager.BringIn( _roadPanel );
		}
	}
	
	public void SkullButton() {
		_mainPanelManager.BringIn( pausePanel );
		pausePanelManager.BringIn( skullPanel );
		// This sets where the skull panel returns, so closing it comes back to this menu instead
		// of the road.
		skullPanel.GetComponent<SkullPanel>().returnPanel = _menuPanel;
	}
}
