/*
 * Counts off game hours on screen: a "Time passes" label gains dots as a countdown, each finished
 * step calls TimeChange to update health, food and clock in Stats and save, and the messages those
 * updates return are queued and shown one popup at a time. After the last step and a two-second
 * pause it clears GameManager.bTimePopup and destroys its own object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TimePopup : MonoBehaviour {

	public SpriteText timePassesText;
	public SpriteText timeText;
	private string lastTimeText;
	public SpriteText foodText;
	public HealthBars healthBars;
	public GameObject popUpPrefab;
	
	public AudioClip openSound;
	public AudioClip tickSound;
	public AudioClip changeSound;
	
	private Stack<string> _displayText;
	
	public int hours;
	public eTimeChange timeChange;
	
	public bool popup = false;
	
	private float displayDelay = 3.0f;
	private float doneDelay = 2.0f;
	
	private void OnDestroy(){
		
		//foreign
		this.timePassesText = null;
		this.timeText = null;
		this.foodText = null;
		this.healthBars = null;
		this.popUpPrefab = null;
		this.openSound = null;
		this.tickSound = null;
		this.changeSound = null;
	}
	
	private void Awake(){
		SetTime();
		
		foodText.Text = "Food: ";
		if(Stats.Food == 0){
			foodText.Text += new Color((126.0f / 255.0f), (57.0f / 255.0f), (82.0f / 255.0f));
		}
		else{
			foodText.Text += Color.white;
		}
		
		foodText.Text += Stats.Food.ToString();
		_displayText = new Stack<string>();
		
		AudioManager.Instance.PlaySoundEffect(openSound);
		timePassesText.Text = "Time passes";
		for(var i = 0; i < displayDelay; i++){
			timePassesText.Text += ".";
		}
		lastTimeText = timePassesText.Text;
	}
	
	private void Update () {
		if(popup == false){
			timePassesText.Text = "Time passes";
			// Dot count is displayDelay rounded up: 3.0 gives three dots, 1.5 gives two, and zero
			// or less gives none, so the tick below sounds about once a second.
			for(var i = 0; i < displayDelay; i++){
				timePassesText.Text += ".";
			}
			if(_displayText.Count > 0){
				CreatePopup(_displayText.Pop());
			}
			else if(displayDelay > 0){
				if(lastTimeText != timePassesText.Text){
					AudioManager.Instance.PlaySoundEffect(tickSound);
					lastTimeText = timePassesText.Text;						
				}
				displayDelay -= Time.deltaTime;
			}
			else if(hours > 1){				
				hours--;
				displayDelay = 3.0f;
				TimeChange();
			}
			else if(doneDelay > 0.0f){
				// The exact compare holds only on the first frame in this branch, before any
				// decrement, so the final TimeChange runs once.
				if(doneDelay == 2.0f){
					TimeChange();
				}
				doneDelay -= Time.deltaTime;
			}
			else{
				GameManager.bTimePopup = false;
				Destroy(gameObject);
			}
		}
	}
	
	public void TimeChange(){
		AudioManager.Instance.PlaySoundEffect(changeSound);
		
		Stack<string> displayText = new Stack<string>();
		string txt = null;
		
		displayText = Stats.IncrementHealth(timeChange);
		foreach(string t in displayText){
			if(t != null){
				this._displayText.Push(t);
			}
		}
		
		// Food is incremented in every case except trading while the misc car part is the Sno-Cone
		// Machine.
		if(Stats.MiscCarPart != null && (timeChange == eTimeChange.Trade)){
			if(Stats.MiscCarPart.name == "Sno-Cone Machine"){
				//do nothing
			}
			else{
				txt = Stats.IncrementFood();
			}
		}
		else{
			txt = Stats.IncrementFood();
		}
		if(txt != null){
			this._displayText.Push(txt);
		}
		txt = null;
		
				
		Stats.IncrementTime();
		
		Stats.Save();
		
		healthBars.UpdateHealthDisplay();
		SetTime();
		
		foodText.Text = "Food: ";
		if(Stats.Food == 0){
			foodText.Text += new Color((126.0f / 255.0f), (57.0f / 255.0f), (82.0f / 255.0f));
		}
		else{
			foodText.Text += Color.white;
		}
		
		foodText.Text += Stats.Food;
	}
	
	/// <summary>
	/// Converts 24-hour Stats.Time to 12-hour text: 0 gives 12 a.m., 12 gives 12 p.m., 15 gives 3
	/// p.m.
	/// </summary>
	public void SetTime(){
		bool am = true;
		int time = Stats.Time;
		if(time >= 12){
			time -= 12;
			am = false;
		}
		if(time == 0){
			time = 12;
		}
		if(am == true){
			timeText.Text = time + " a.m.";
		}
		else{
			timeText.Text = time + " p.m.";
		}			
	}
	
	/// <summary>
	/// Setting popup stops Update's sequence; nothing in this class sets it back, and the spawned
	/// RoadPopup is given a reference to this object.
	/// </summary>
	public void CreatePopup(string text){
		popup = true;
		GameObject target = (GameObject)Instantiate(popUpPrefab);
		BTButton button = target.GetComponentInChildren<BTButton>();
		button.Text = text;
		target.GetComponent<RoadPopup>().timePopup = this;
	}
}
