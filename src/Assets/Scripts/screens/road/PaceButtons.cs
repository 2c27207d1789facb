/*
 * Syncs the pace radio buttons with Stats.Pace when the panel starts, and forwards each button
 * press to the matching Stats setter.
 */
using UnityEngine;

public class PaceButtons : MonoBehaviour {
	public UIRadioBtn slow;
	public UIRadioBtn normal;
	public UIRadioBtn fast;
	
	void OnDestroy()
	{
		this.slow = null;
		this.normal = null;
		this.fast = null;
	}
	
	/// <summary>
	/// An unknown pace leaves every radio button unset.
	/// </summary>
	void Start() {
		switch ( Stats.Pace ) {
		case ePace.Slow:
			slow.Value = true;
			break;
		case ePace.Normal:
			normal.Value = true;
			break;
		case ePace.Fast:
			fast.Value = true;
			break;
		default:
			break;
		}
	}
	
	public void SetPaceSlow() {
		Stats.SetPaceSlow();
	}
	
	public void SetPaceNormal() {
		Stats.SetPaceNormal();
	}
	
	public void SetPaceFast() {
		Stats.SetPaceFast();
	}
}
