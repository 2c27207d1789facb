/*
 * Handles the pause panel's buttons. These return to the road panel and notify GPS, go to the
 * title screen, share a party summary on Twitter or Facebook, open options, quit, or open a page.
 * OnEnable hides the Facebook and rate controls and moves the Twitter button to x = 0.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour {
	public BetterPanelManager _mainPanelManager;
	public BetterPanelManager _pausePanelManager;
	public GameObject _roadPanel;
	
	public GameObject twitterButton;
	public GameObject facebookButton;
	public GameObject rateButton;
	public GameObject rateText;
	public GameObject quitButton;
	
	void OnDestroy()
	{
		_mainPanelManager = null;
		_pausePanelManager = null;
		_roadPanel = null;
	}
	
	void OnEnable() {
		facebookButton.SetActiveRecursively( false );
		// Only the local x is changed, which moves the Twitter button to x = 0. Its y and z are
		// kept.
		twitterButton.transform.localPosition = new Vector3( 0, twitterButton.transform.localPosition.y, twitterButton.transform.localPosition.z );
		rateButton.SetActiveRecursively( false );
		rateText.SetActiveRecursively( false );
	}
	
	public void BackButton() {
		// GPS is told the menu closed before the road panel is brought back in.
		GPS.Instance.PauseMenuClosed();
		_mainPanelManager.BringIn( _roadPanel );
	}
	
	public void LoadTitle() {
		GameManager.Transition( "Title" );
	}
	
	public string SocialString() {
		// Reads the names of players 0 through 4. Player 0 is the subject, and the other four are
		// listed as companions.
		return Stats.players[ 0 ].playerName + " is attempting to survive the zombie apocalypse with " + Stats.players[ 1 ].playerName + ", " + Stats.players[ 2 ].playerName + ", " + Stats.players[ 3 ].playerName + " and " + Stats.players[ 4 ].playerName + ".";
	}
	
	public void Twitter() {
		string tweet = SocialString() + " #OrganTrail";
		// EscapeURL encodes the text so spaces, commas and the hashtag survive as one query
		// parameter.
		Application.OpenURL( "http://twitter.com/intent/tweet?text=" + WWW.EscapeURL( tweet ) );
	}
	
	public void Facebook() {
		FacebookInterface.PostOnWall( "Survive the zombie apocalypse on your phone", SocialString() );
	}
	
	public void RateOurGame() {
	}
	
	public void Options() {
		// Passes the pause panel manager together with this object's name to OpenOptions.
		GameManager.OpenOptions( _pausePanelManager, name );
	}
	
	public void Quit() {
		Application.Quit();
	}
	
	public void Website() {
		// In debug builds this button opens the debug screen instead of the external page.
		if ( Debug.isDebugBuild ) {
			GameManager.OpenDebug();
		}
		else {
			Application.OpenURL( "http://www.studio.example/" );
		}
	}
}
