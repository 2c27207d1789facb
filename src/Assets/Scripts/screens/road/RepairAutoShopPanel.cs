/*
 * Runs the auto shop's repair screen. It shows the player's money and the repair cost, and it
 * enables the repair button only when the cost is affordable and the car is below 100 health. It
 * also previews the repair gain on the health bars. Repair raises car health, deducts money and
 * refreshes the display, and Cancel returns to the auto shop panel. UpdateCarParts maps each
 * installed part's name to an animation index on that slot's car sprite.
 */
using UnityEngine;

public class RepairAutoShopPanel : MonoBehaviour {
	public SpriteText yourMoney;
	public SpriteText message;
	public BetterPanelManager panelManager;
	public GameObject autoShopPanel;
	public UIButton repairButton;
	public HealthBars health;

	public PackedSprite topCarSpr;
	public PackedSprite frontCarSpr;
	public PackedSprite bottomCarSpr;
	public PackedSprite miscCarSpr;
	
	void OnDestroy()
	{
		this.yourMoney = null;
		this.message = null;
		this.panelManager = null;
		this.autoShopPanel = null;
		this.repairButton = null;
		this.health = null;
	}
	
	void OnEnable() {
		// UpdateDisplay runs before the message is set. The message shows the current
		// Market.valueRepairs cost.
		UpdateDisplay();
		message.Text = "Pay $" + Market.valueRepairs + " to repair the station wagon?";
		
		UpdateCarParts();
	}
	
	public void UpdateDisplay() {
		yourMoney.Text = "Your Money: $" + Stats.Money;
		// The button is disabled when the cost exceeds the player's money or the car is already at
		// 100 or above. A disabled button's label is grey, with each channel at 145/255.
		if ( Market.valueRepairs > Stats.Money || Stats.CarHealth >= 100 ) {
			repairButton.controlIsEnabled = false;
			repairButton.GetComponentInChildren<SpriteText>().Color = new Color( 145.0f / 255.0f, 145.0f / 255.0f, 145.0f / 255.0f );
		}
		else {
			repairButton.controlIsEnabled = true;
			repairButton.GetComponentInChildren<SpriteText>().Color = Color.white;
		}
		
		if ( Stats.CarHealth < 100 ) {
			// Makes the health bar blink by the amount a repair would add. The blinking stops once
			// health is full.
			health.StartCarBlink( RepairAmount() );
		}
		else {
			health.StopCarBlink();
		}
	}
	
	public void Repair() {
		// Health is capped at 100, so 85 + 20 becomes 100. The full cost is charged even when the
		// cap cuts the gain.
		Stats.CarHealth = Mathf.Min( 100, Stats.CarHealth + RepairAmount() );
		// GiveResource with a negative amount deducts the repair cost.
		Stats.GiveResource( eResource.Money, -Market.valueRepairs );
		health.UpdateHealthDisplay();
		// The display is refreshed so the button is checked again. It becomes disabled once money
		// runs short or health reaches 100.
		UpdateDisplay();
	}
	
	public void Cancel() {
		panelManager.BringIn( autoShopPanel );
	}
	
	public int RepairAmount() {
		// A Toolchest in the back slot raises each repair from 20 to 30.
		if ( Stats.BackCarPart != null && Stats.BackCarPart.name == "Toolchest" ) {
			return 30;
		}
		else {
			return 20;
		}
	}
	
	public void UpdateCarParts() {
		// For every slot, an empty slot or an unlisted name plays animation 0. Each listed name
		// plays 1 to 5 in the order shown, so these indices have to match the animation order on
		// that sprite.
		if ( Stats.TopCarPart != null ) {
			switch ( Stats.TopCarPart.name ) {
				case "Armored Windows":
					topCarSpr.PlayAnim( 1 );
					break;
				case "Carrier":
					topCarSpr.PlayAnim( 2 );
					break;
				case "Chainsaw Windows":
					topCarSpr.PlayAnim( 3 );
					break;
				case "Solar Panel":
					topCarSpr.PlayAnim( 4 );
					break;
				case "Tinted Windows":
					topCarSpr.PlayAnim( 5 );
					break;
				default:
					topCarSpr.PlayAnim( 0 );
					break;
			}
		}
		else {
			topCarSpr.PlayAnim( 0 );
		}
		if ( Stats.FrontCarPart != null ) {
			switch ( Stats.FrontCarPart.name ) {
				case "Cowcatcher":
					frontCarSpr.PlayAnim( 1 );
					break;
				case "V6 Engine":
					frontCarSpr.PlayAnim( 2 );
					break;
				case "Fog Lights":
					frontCarSpr.PlayAnim( 3 );
					break;
				default:
					frontCarSpr.PlayAnim( 0 );
					break;
			}
		}
		else {
			frontCarSpr.PlayAnim( 0 );
		}
		if ( Stats.BottomCarPart != null ) {
			switch ( Stats.BottomCarPart.name ) {
				case "Offroad Tires":
					bottomCarSpr.PlayAnim( 1 );
					break;
				case "Snow Tires":
					bottomCarSpr.PlayAnim( 2 );
					break;
				case "Rain Tires":
					bottomCarSpr.PlayAnim( 3 );
					break;
				case "Nev-R-Break Tires":
					bottomCarSpr.PlayAnim( 4 );
					break;
				case "Sup-R-Last Tires":
					bottomCarSpr.PlayAnim( 5 );
					break;
				default:
					bottomCarSpr.PlayAnim( 0 );
					break;
			}
		}
		else {
			bottomCarSpr.PlayAnim( 0 );
		}
		if ( Stats.MiscCarPart != null ) {
			switch ( Stats.MiscCarPart.name ) {
				case "Radio":
					miscCarSpr.PlayAnim( 1 );
					break;
				case "Sno-Cone Machine":
					miscCarSpr.PlayAnim( 2 );
					break;
				case "Yard Sale Sign":
					miscCarSpr.PlayAnim( 3 );
					break;
				case "Air Freshener":
					miscCarSpr.PlayAnim( 4 );
					break;
				case "GPS":
					miscCarSpr.PlayAnim( 5 );
					break;
				default:
					miscCarSpr.PlayAnim( 0 );
					break;
			}
		}
		else {
			miscCarSpr.PlayAnim( 0 );
		}
	}
}
