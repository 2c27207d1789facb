/*
 * Syncs the ration radio buttons with Stats.Rations when the panel starts, and forwards each
 * button press to the matching Stats setter.
 */
using UnityEngine;

public class RationButtons : MonoBehaviour {
	public UIRadioBtn small;
	public UIRadioBtn medium;
	public UIRadioBtn large;
	
	void OnDestroy()
	{
		this.small = null;
		this.medium = null;
		this.large = null;
	}
	
	/// <summary>
	/// An unknown ration value leaves every radio button unset.
	/// </summary>
	void Start() {
		switch ( Stats.Rations ) {
		case eRation.Small:
			small.Value = true;
			break;
		case eRation.Medium:
			medium.Value = true;
			break;
		case eRation.Large:
			large.Value = true;
			break;
		default:
			break;
		}
	}
	
	public void SetRationSmall() {
		Stats.SetRationSmall();
	}
	
	public void SetRationMedium() {
		Stats.SetRationMedium();
	}
	
	public void SetRationLarge() {
		Stats.SetRationLarge();
	}
}
