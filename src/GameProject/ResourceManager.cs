/*
 * Holds the pool of hours shared by every ResourceBar and displays how many remain.
 */
using UnityEngine;

public class ResourceManager : MonoBehaviour 
{
	public ResourceBar _currentBar;
	public SpriteText _currentHoursText;
	
	public int TotalHours;
	public int CurrentHours;
	
	void OnDestroy()
	{
		_currentBar = null;
		_currentHoursText = null;
	}
	
	// Use this for initialization
	void Start () 
	{
		// Difficulty 1-4 gives 18, 12, 8 or 4 hours; any other value keeps the inspector's
		// TotalHours.
		switch(Stats.Difficulty)
		{
		case 1:
			TotalHours = 18;
			break;
		case 2:
			TotalHours = 12;
			break;
		case 3:
			TotalHours = 8;
			break;
		case 4:
			TotalHours = 4;
			break;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Shows the remaining hours, so 12 total with 5 spent displays 7.
		_currentHoursText.Text = (TotalHours - CurrentHours).ToString();
	}
}
