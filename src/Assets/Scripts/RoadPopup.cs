/*
 * Shared popup behaviour: plays a sound when created and hides the Twitter share object when
 * Twitter is off or the tutorial is running. Okay destroys the popup and tells GPS it closed.
 * Close clears the popup flag on the owning TimePopup or RestPanel so they resume. Tweet opens a
 * tweet-compose page carrying the message text.
 */
using UnityEngine;

public class RoadPopup : MonoBehaviour
{
	public AudioClip openSound;
	
	public SpriteText messageText;
	public GameObject twitterObj;
	
	/// <summary>
	/// Set by whoever creates the popup; Close checks both, and each may be null.
	/// </summary>
	[HideInInspector] public TimePopup timePopup;
	[HideInInspector] public RestPanel restPanel;
	
	#region DELETE
	private void OnDestroy()
	{
		// For Mono garbage collection, ignore in Unity
		openSound = null;
		messageText = null;
		twitterObj = null;
		timePopup = null;
		restPanel = null;
	}
	#endregion
	
	private void Awake()
	{
		AudioManager.Instance.PlaySoundEffect(openSound);
		
		if (twitterObj != null)
		{
			if (!Stats.Twitter || Stats.bTutorial)
			{
				twitterObj.SetActiveRecursively(false);
			}
		}
	}
	
	public void Okay() // Road Popup, Library Popup
	{
		// Unity defers Destroy to the end of the frame, so the GPS call below still runs.
		Destroy(this.gameObject);
		GPS.Instance.PopUpClosed();
	}
	
	public void Close() // Time Popup, Rest Popup
	{
		if (timePopup != null)
		{
			timePopup.popup = false;
		}
		if (restPanel != null)
		{
			restPanel.popup = false;
		}
		
		Destroy(this.gameObject);
	}
	
	public void Tweet() // Road Popup, Time Popup, Rest Popup
	{
		string str = "http://twitter.com/intent/tweet?text=";
		// The message and tag are URL-escaped so they fit in the query string.
		str += WWW.EscapeURL(messageText.Text + " #OrganTrail");
		Application.OpenURL(str);
	}
}
