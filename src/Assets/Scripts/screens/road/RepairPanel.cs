/*
 * Lets the player spend scrap on a chance to repair the car. FixedUpdate snaps the slider to one
 * of ten steps, caps it at the scrap on hand and shows the cost and success chance. StartRepair
 * opens a time popup. When that popup closes, Update starts a 3-second timer, then calls Repair,
 * then waits a 2-second message delay and calls EndMessage. startRepair and startMessage hold game
 * times, and 0 means "not running". FullHealth and NoScrap lock the controls when a repair is
 * impossible.
 */
using UnityEngine;

public class RepairPanel : MonoBehaviour {
	public UISlider slider;
	public UIButton repairButton;
	public SpriteText repairButtonText;
	public UIButton backButton;
	public SpriteText chanceText;
	public SpriteText scrapNum;
	public HealthBars health;
	public AudioClip goodSound;
	public AudioClip badSound;
	public AudioClip repairingSound;
	public UIButton plusButton;
	public UIButton minusButton;
	
	private float repairDelay = 3.0f;
	private float messageDelay = 2.0f;
	/// <summary>
	/// The slider value over the last four fixed steps; together they show whether the slider has
	/// stopped moving.
	/// </summary>
	private float[] lastNum;
	private int index;
	private float percent;
	private float startRepair;
	private float startMessage;
	private int scrap;
	private bool waitingOnTimePopup;
	
	void OnDestroy()
	{
		this.slider = null;
		this.repairButton = null;
		this.repairButtonText = null;
		this.backButton = null;
		this.chanceText = null;
		this.scrapNum = null;
		this.health = null;
		this.goodSound = null;
		this.badSound = null;
		this.repairingSound = null;
		this.plusButton = null;
		this.minusButton = null;
	}
	
	void Awake() {
		lastNum = new float[ 4 ];
	}
	
	void OnEnable() {
		// Turns the buttons back on in case the panel was closed while a repair had hidden them.
		repairButton.gameObject.SetActiveRecursively( true );
		backButton.gameObject.SetActiveRecursively( true );
		if ( Stats.CarHealth == 100 ) {
			FullHealth();
		}
		else if ( Stats.Scrap > 0 ) {
			slider.controlIsEnabled = true;
			plusButton.controlIsEnabled = true;
			minusButton.controlIsEnabled = true;
			repairButton.controlIsEnabled = true;
			repairButtonText.Color = Color.white;
			// The blink previews how much health a successful repair would add.
			health.StartCarBlink( RepairAmount() );
		}
		else if ( Stats.Scrap <= 0 ) {
			NoScrap();
		}
		scrapNum.Text = Stats.Scrap + string.Empty;
	}
	
	public void NoScrap() {
		slider.controlIsEnabled = false;
		plusButton.controlIsEnabled = false;
		minusButton.controlIsEnabled = false;
		repairButton.controlIsEnabled = false;
		repairButtonText.Color = new Color( 145.0f / 255.0f, 145.0f / 255.0f, 145.0f / 255.0f );
		health.StopCarBlink();
		chanceText.Text = "No Scrap";
		slider.Text = string.Empty;
	}
	
	public void FullHealth() {
		slider.controlIsEnabled = false;
		plusButton.controlIsEnabled = false;
		minusButton.controlIsEnabled = false;
		repairButton.controlIsEnabled = false;
		repairButtonText.Color = new Color( 145.0f / 255.0f, 145.0f / 255.0f, 145.0f / 255.0f );
		health.StopCarBlink();
		chanceText.Text = "Car Fully Repaired";
		slider.Text = string.Empty;
	}
	
	public void StartRepair() {
		GameManager.TimePopup( 1, eTimeChange.Trade );
		waitingOnTimePopup = true;
	}
	
	public void Repair() {
		float num = Random.Range( 0.0f, 100.0f );
		// A roll from 0 to 100 against the displayed percent. Adding 0.1 lets a roll that lands
		// exactly on the percent succeed.
		if ( num <= ( percent + 0.1f ) ) {
			chanceText.Text = "Repairs Successful";
			AudioManager.Instance.PlaySoundEffect( goodSound );
			Stats.CarHealth += RepairAmount();
		}
		else {
			chanceText.Text = "Repairs Failed";
			AudioManager.Instance.PlaySoundEffect( badSound );
		}
		// The scrap spent is one more than the slider step, so the step at 4/9 costs about 5
		// scrap.
		Stats.Scrap -= (int)( slider.Value * 9.0f ) + 1;
		scrapNum.Text = Stats.Scrap + string.Empty;
		
		health.StopCarBlink();
		health.UpdateHealthDisplay();
		
		// Resetting the slider and clearing startRepair stops Update from calling Repair again;
		// setting startMessage starts the message delay.
		slider.Value = 0.0f;
		startRepair = 0.0f;
		startMessage = GameManager.GameTime;
	}
	
	public void EndMessage() {
		slider.controlIsEnabled = true;
		plusButton.controlIsEnabled = true;
		minusButton.controlIsEnabled = true;
		repairButton.gameObject.SetActiveRecursively( true );
		backButton.gameObject.SetActiveRecursively( true );
		health.StartCarBlink( RepairAmount() );
		// slider.Value was set to 0 in Repair, so this normally subtracts nothing.
		Stats.Scrap -= (int)( slider.Value * 10 );
		if ( Stats.CarHealth == 100 ) {
			FullHealth();
		}
		else if ( Stats.Scrap <= 0 ) {
			NoScrap();
		}
		startMessage = 0.0f;
	}
	
	public void Add() {
		// One slider step is 1/9, which matches the ten cost levels from 1 to 10 scrap.
		slider.Value += 1 / 9.0f;
	}
	
	public void Subtract() {
		slider.Value -= 1 / 9.0f;
	}
	
	void Update() {
		// The repair timer waits until the time popup opened by StartRepair has closed.
		if ( waitingOnTimePopup && !GameManager.bTimePopup ) {
			waitingOnTimePopup = false;
			startRepair = GameManager.GameTime;
			slider.controlIsEnabled = false;
			plusButton.controlIsEnabled = false;
			minusButton.controlIsEnabled = false;
			repairButton.gameObject.SetActiveRecursively( false );
			backButton.gameObject.SetActiveRecursively( false );
			chanceText.Text = "Attempting Repairs...";
			AudioManager.Instance.PlaySoundEffect( repairingSound );
		}
		
		if ( startRepair != 0.0f && repairDelay + startRepair < GameManager.GameTime ) {
			Repair();
		}
		if ( startMessage != 0.0f && messageDelay + startMessage < GameManager.GameTime ) {
			EndMessage();
		}
	}
	
	void FixedUpdate() {
		if ( Stats.Scrap > 0 && slider.controlIsEnabled ) {
			// The slider is only snapped and re-priced once it has held the same value for four
			// fixed steps, so it is not fought while being dragged.
			if ( slider.Value == lastNum[ 0 ] && slider.Value == lastNum[ 1 ] && slider.Value == lastNum[ 2 ] && slider.Value == lastNum[ 3 ] ) {
				// This caps the cost at the scrap on hand. With 3 scrap and the slider at 0.5, 5
				// is more than 3, so the slider moves to 2/9, which shows "3 scrap".
				if ( ( slider.Value * 10 ) > Stats.Scrap ) {
					slider.Value = ( Stats.Scrap - 1 ) / 9.0f;
				}
				int num = Mathf.RoundToInt( slider.Value * 9 );
				slider.Text = ( num + 1 ) + " scrap";
				slider.Value = num / 9.0f;
				// The chance is 7 plus 13, 12, 11 and so on, one term per scrap. One scrap gives
				// 7+13 = 20%, and ten scrap gives 7+85 = 92%.
				percent = 7;
				for ( int i = 0; i < ( num + 1 ); i++ ) {
					percent += 13 - i;
				}
				chanceText.Text = percent + "% of success";
			}
			// lastNum is a ring buffer of four values, and index wraps back to 0 after 3.
			lastNum[ index ] = slider.Value;
			index++;
			if ( index > 3 ) {
				index = 0;
			}
		}
		else if ( Stats.Scrap <= 0 ) {
			slider.Value = 0;
		}
	}
	
	public int RepairAmount() {
		// A back car part named "Toolchest" raises the repair from 20 to 30 health.
		if ( Stats.BackCarPart != null && Stats.BackCarPart.name == "Toolchest" ) {
			return 30;
		}
		else {
			return 20;
		}
	}
}
