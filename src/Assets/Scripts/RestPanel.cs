/*
 * Drives a rest screen where a slider picks 1 to 12 hours and each hour then counts down over four
 * seconds, with a dotted "Resting" label and a tick sound. StartRest sets the hour count and locks
 * the controls. While hours remain, Update calls Rest each frame. When the delay runs out, Rest
 * calls TimeChange, which applies one hour of health, food and time changes and saves. Messages
 * from those changes go onto a stack and are shown one popup at a time. While the popup flag is
 * set, Update does nothing, so an open popup pauses the countdown until its Close clears the flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class RestPanel : MonoBehaviour
{
	#region Variables
	
	public UISlider slider;
	public UIButton restButton;
	public UIButton backButton;
	public UIButton stopButton;
	public SpriteText restingText;
	/// <summary>
	/// Last text shown on the resting label; Rest compares against it so the tick plays only when
	/// the dot count changes.
	/// </summary>
	private string lastRestText = null;
	
	public HealthBars health;
	public AudioClip tickSound;
	public AudioClip changeSound;
	
	public GameObject popUpPrefab;
	
	public SpriteText foodText;
	
	// Used for joystick
	public UIButton minusButton;
	public UIButton plusButton;
	/// <summary>
	/// Ring buffer of the last four slider values sampled in FixedUpdate; index is the next slot to
	/// write and wraps from 3 back to 0.
	/// </summary>
	private float[] lastNum = new float[4];
	private int index = 0;
	
	private float delay = 0.0f;
	/// <summary>
	/// Hours still to rest; Update calls Rest only while this is above zero.
	/// </summary>
	private	int hoursLeft;
	/// <summary>
	/// Set by CreatePopup and cleared by the popup's Close; while true, Update neither rests nor
	/// shows another message.
	/// </summary>
	public bool popup;
	
	[HideInInspector] public int hours;
	
	/// <summary>
	/// Pending popup messages; being a stack, the last message pushed is shown first.
	/// </summary>
	private Stack<string> _displayText;
	
	#endregion
	
	#region DELETE
	private void OnDestroy()
	{
		// For Mono garbage collection, ignore in Unity
		slider = null;
		restButton = null;
		backButton = null;
		stopButton = null;
		restingText = null;
		
		health = null;
		
		tickSound = null;
		changeSound = null;
		
		popUpPrefab = null;
		
		foodText = null;
		
		minusButton = null;
		plusButton = null;
	}
	#endregion
	
	private void Awake()
	{
		// The stack must exist before Update's first Count check.
		_displayText = new Stack<string>();
		lastNum = new float[4];
	}
	
	private void OnEnable()
	{
		restButton.gameObject.SetActiveRecursively(true);
		backButton.gameObject.SetActiveRecursively(true);
		stopButton.gameObject.SetActiveRecursively(false);
		restingText.gameObject.active = false;
		// A Color value is concatenated ahead of the number, with one colour when food is zero and
		// white otherwise.
		foodText.Text = "Food: " + (Stats.Food == 0 ? new Color(0.49411765f, 0.22352941f, 0.32156864f) : Color.white) + Stats.Food.ToString();
	}
	
	public void StartRest()
	{
		// Maps the slider's 0..1 range to 1..12 hours: a value of 0 gives 0 + 1 = 1 and a value of
		// 1 gives 11 + 1 = 12.
		hoursLeft = Mathf.RoundToInt(slider.Value * 11) + 1;
		// Seconds per hour. The loop below adds one dot per whole second still left, so 4.0 gives
		// i = 0..3 and four dots.
		delay = 4.0f;
		
		slider.controlIsEnabled = false;
		minusButton.controlIsEnabled = false;
		plusButton.controlIsEnabled = false;
		restButton.gameObject.SetActiveRecursively(false);
		backButton.gameObject.SetActiveRecursively(false);
		stopButton.gameObject.SetActiveRecursively(true);
		
		restingText.gameObject.active = true;
		restingText.Text = "Resting";
		for (int i = 0; i < delay; ++i)
		{
			restingText.Text += ".";
		}
		// Stored so that Rest's first frame, which builds the same text, plays no tick.
		lastRestText = restingText.Text;
		
		SkullInfo.Instance.ResetProgress(eSkull.Travel_No_Rest);
	}
	
	public void StopRest()
	{
		// With hoursLeft at zero, Update stops calling Rest from the next frame.
		hoursLeft = 0;
		
		slider.controlIsEnabled = true;
		minusButton.controlIsEnabled = true;
		plusButton.controlIsEnabled = true;
		restButton.gameObject.SetActiveRecursively(true);
		backButton.gameObject.SetActiveRecursively(true);
		stopButton.gameObject.SetActiveRecursively(false);
		
		restingText.gameObject.active = false;
	}
	
	public void Rest()
	{
		// The label is rebuilt every frame with one dot per started second left, e.g. delay 2.3
		// runs i = 0, 1, 2 and gives three dots.
		restingText.Text = "Resting";
		for (int i = 0; i < delay; ++i)
		{
			restingText.Text += ".";
		}
		
		// Once the delay is spent, one hour passes; TimeChange resets delay to 4 and decrements
		// hoursLeft.
		if (delay <= 0)
		{
			// One hour
			TimeChange();
			
			if (hoursLeft == 0)
			{
				StopRest();
			}
		}
		else if (lastRestText != restingText.Text) // Don't play sound if no text change
		{
			AudioManager.Instance.PlaySoundEffect(tickSound);
			lastRestText = restingText.Text;
		}
		
		// This runs after TimeChange's reset, so each new hour starts counting down in the same
		// frame.
		delay -= Time.deltaTime;
	}
	
	public void AddHour()
	{
		// One step of 1/11 is one hour in StartRest's mapping.
		slider.Value += (1 / 11.0f); 
	}
	
	public void SubtractHour()
	{
		slider.Value -= (1 / 11.0f);
	}
	
	private void Update()
	{
		// Queued messages are shown before resting resumes, one each time no popup is open.
		if (!popup)
		{
			if (_displayText.Count > 0)
			{
				CreatePopup(_displayText.Pop());
			}
			else if (hoursLeft > 0)
			{
				Rest();
			}
		}
	}
	
	// This Update joystick update hours display
	private void FixedUpdate()
	{
		// When the slider has held one value for four fixed steps, its label is set and it snaps
		// to the nearest hour step, e.g. 0.3 * 11 = 3.3 rounds to 3, giving "4 hours" and value
		// 3/11.
		if (slider.Value == lastNum[0] &&
		    slider.Value == lastNum[1] &&
		    slider.Value == lastNum[2] &&
		    slider.Value == lastNum[3])
		{
			int hr = Mathf.RoundToInt(slider.Value * 11);
			slider.Text = (hr + 1) + " hours";
			slider.Value = hr / 11.0f;
		}
		
		lastNum[index] = slider.Value;
		index++;
		if (index > 3) index = 0;
	}
	
	public void TimeChange()
	{
		AudioManager.Instance.PlaySoundEffect(changeSound);
		
		// This empty stack is replaced by the result of IncrementHealth below.
		Stack<string> text = new Stack<string>();
		string temp = null;
		
		if (GameManager.AtCity)
		{
			text = Stats.IncrementHealth(eTimeChange.City);
		}
		else
		{
			text = Stats.IncrementHealth(eTimeChange.Rest);
		}
		
		// Enumerating a Stack runs from top to bottom and each item is pushed again, so the
		// messages come out in reverse order; null entries are skipped.
		foreach (string str in text)
		{
			if (str != null)
			{
				_displayText.Push(str);
			}
		}
		
		// The food message is pushed last, so it is the first popup shown.
		temp = Stats.IncrementFood();
		if (temp != null)
		{
			_displayText.Push(temp);
		}
		temp = null;
		
		Stats.IncrementTime();
		Stats.Save();
		
		foodText.Text = "Food: " + (Stats.Food == 0 ? new Color(0.49411765f, 0.22352941f, 0.32156864f) : Color.white) + Stats.Food.ToString();
		health.UpdateHealthDisplay();
		
		delay = 4.0f;
		// The label shows the hours left, and the value uses StartRest's mapping, e.g. 5 hours
		// left gives 4/11, which FixedUpdate reads back as "5 hours".
		hoursLeft--;
		slider.Text = hoursLeft + " hours";
		slider.Value = ((hoursLeft - 1) / 11.0f);

		restingText.Text = "Resting";
		for (int i = 0; i < delay; ++i)
		{
			restingText.Text += ".";
		}
		lastRestText = restingText.Text;
	}
	
	public void CreatePopup(string text)
	{
		// The flag is set before the popup exists, and the popup gets this panel so its Close can
		// clear the flag.
		popup = true;
		
		GameObject temp = (GameObject)Instantiate(popUpPrefab);
		temp.GetComponentInChildren<BTButton>().Text = text;
		temp.GetComponent<RoadPopup>().restPanel = this;
	}
}
