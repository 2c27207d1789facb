/*
 * Debug panel that edits shared game state from UI buttons. Resource setters parse statField and
 * write straight into the static Stats values. p1 to p5 or car choose a target, and the health and
 * condition actions then apply to that party member or to the car, depending on bCar. Scene and
 * combat loaders first close the panel through GM. They then hand off either to
 * GameManager.Transition with a scene name or to Stats.LaunchCombat with a template built here.
 */
using UnityEngine;

public class OTDebug : MonoBehaviour {
	
    public GameManager GM;
    public SpriteText debugDisplay;
    public UITextField statField;
    public UITextField partyField;
    /// <summary>
    /// Set by p1 to p5 and null until one is pressed, so the party actions that check for null do
    /// nothing before a selection.
    /// </summary>
    private PartyMember targetPlayer;
    /// <summary>
    /// When true, SetHealth and FullHeal write Stats.CarHealth and the party-only actions return
    /// early; each p-method sets it back to false.
    /// </summary>
    private bool bCar = false;

    private void OnDestroy()
    {
        GM = null;
        debugDisplay = null;
        statField = null;
        partyField = null;
        targetPlayer = null;
    }
	
	void Awake()
	{
		// Hides this object and all its children as soon as it loads, so the panel starts closed
		// until something activates it.
		this.gameObject.SetActiveRecursively(false);
	}
	
	void Update()
	{
		
	}
	
	public void SetFood()
	{
		// int.Parse throws on empty or non-numeric text, so the field must hold a whole number
		// before the button is pressed.
		Stats.Food = int.Parse(statField.Text);
	}
	
	public void SetFuel()
	{
		// Fuel is the one stat parsed as float, so a value such as 12.5 is accepted here but would
		// throw in the other setters.
		Stats.Fuel = float.Parse(statField.Text);
	}
	
	public void SetMedkits()
	{
		Stats.Medkit = int.Parse(statField.Text);
	}
	
	public void SetAmmo()
	{
		Stats.Ammo = int.Parse(statField.Text);
	}
	
	public void SetMoney()
	{
		Stats.Money = int.Parse(statField.Text);
	}
	
	public void SetTires()
	{
		Stats.Tire = int.Parse(statField.Text);
	}
	
	public void SetBattery()
	{
		Stats.Battery = int.Parse(statField.Text);
	}
	
	public void SetMuffler()
	{
		Stats.Muffler = int.Parse(statField.Text);
	}
	
	public void SetScrap()
	{
		Stats.Scrap = int.Parse(statField.Text);
	}
	
	public void p1()
	{
		// Picks party slot 0 and shows its name as the current target; p2 to p5 do the same for
		// slots 1 to 4.
		targetPlayer = Stats.players[0];
		debugDisplay.Text = targetPlayer.playerName;
		bCar = false;
	}
	
	public void p2()
	{
		targetPlayer = Stats.players[1];
		debugDisplay.Text = targetPlayer.playerName;
		bCar = false;
	}
	
	public void p3()
	{
		targetPlayer = Stats.players[2];
		debugDisplay.Text = targetPlayer.playerName;
		bCar = false;
	}
	
	public void p4()
	{
		targetPlayer = Stats.players[3];
		debugDisplay.Text = targetPlayer.playerName;
		bCar = false;
	}
	
	public void p5()
	{
		targetPlayer = Stats.players[4];
		debugDisplay.Text = targetPlayer.playerName;
		bCar = false;
	}
	
	public void car()
	{
		bCar = true;
		// targetPlayer is left as it was; bCar alone decides that the next health action goes to
		// the car.
		debugDisplay.Text = "Station Wagon";
	}
	
	public void SetHealth()
	{
        if (bCar)
        {
            Stats.CarHealth = int.Parse(partyField.Text);
        }
        else
        {
            // Condition is reset to Healthy before the new health is written, so any value typed
            // here also clears a passed-out state.
            targetPlayer.condition = eCondition.Healthy;
            targetPlayer.health = int.Parse(partyField.Text);
        }
	}
	
	public void FullHeal()
	{
		if(bCar)
        {
            // 100 is the value written for both the car and a party member on a full heal.
            Stats.CarHealth = 100;
        }
        else
        {
            targetPlayer.condition = eCondition.Healthy;
            targetPlayer.health = 100;
        }
	}
	
	public void Incap()
	{
        if (bCar || targetPlayer == null) return;
        // Pairs the PassedOut condition with zero health, the reverse of what SetHealth and
        // FullHeal do.
        targetPlayer.condition = eCondition.PassedOut;
        targetPlayer.health = 0;
	}
	
	public void Kill()
	{
        if (bCar || targetPlayer == null) return;
        targetPlayer.Kill();
	}
	
	public void Infect()
	{
        if (bCar || targetPlayer == null) return;
        // Infect and UnInfect share one call, with the bool choosing whether the infection is
        // added or removed.
        targetPlayer.Infect(true);
	}
	
	public void UnInfect()
	{
        if (bCar || targetPlayer == null) return;
        targetPlayer.Infect(false);
	}
		
	public void ResetAllAchievements()
	{
		AchievementManager.ResetAllAchievements();
	}
	
	// Scenes
	public void Restart()
	{
        // Each loader closes the panel before starting the transition, so the debug view is not
        // left open over the new scene.
        GM.CloseDebug();
		GameManager.Transition("Restart");
	}
	
	public void LoadInventory()
	{
        GM.CloseDebug();
		GameManager.Transition("Inventory");
	}
	
	public void LoadTitle()
	{
        GM.CloseDebug();
		GameManager.Transition("Title");
	}
	
	public void LoadRoad()
	{
        GM.CloseDebug();
		GameManager.Transition("Road");
	}
	
	public void LoadPOI()
	{
        GM.CloseDebug();
		GameManager.Transition("PointOfInterest");
	}
	public void LoadTombstone()
	{
        GM.CloseDebug();
		GameManager.Transition("Tombstone");
	}
	
	public void LoadCredits()
	{
        GM.CloseDebug();
		GameManager.Transition("Credits");
	}
	
	public void LoadScavenge()
	{
        GM.CloseDebug();
		// Arguments are passed positionally in the same order for every parameterized template;
		// LoadKill, LoadCloseEncounter, LoadDefend and LoadHostage use templates that take no
		// arguments.
		Stats.LaunchCombat(Stats.CombatTemplate.ScavengeTemplate(40.0f, 4, 6, 16, 0.2f, 0.2f, 0.05f, 5.0f, 35.0f, 0.05f, 5.0f, 35.0f, 1.0f, Stats.LocationType.LOC_NoOverride, "ScavengeTemplate"));
	}
	
	public void LoadBear()
	{
        GM.CloseDebug();
		Stats.LaunchCombat(Stats.CombatTemplate.BearTemplate(60.0f, 4, 6, 12, 0.2f, 0.2f, 1.0f, 5.0f, 35.0f, 0.0f, 5.0f, 35.0f, 1.0f, Stats.LocationType.LOC_NoOverride, "BearTemplate"));
	}
	
	public void LoadKill()
	{
        GM.CloseDebug();
		Stats.LaunchCombat(Stats.CombatTemplate.PutDownTemplate());
	}
	
	public void LoadShootout()
	{
        GM.CloseDebug();
		Stats.LaunchCombat(Stats.CombatTemplate.ShootoutTemplate(0.0f, 0, 0, 4, 0.0f, 0.0f, 0.0f, 5.0f, 35.0f, 0.0f, 5.0f, 35.0f, 1.0f, Stats.LocationType.LOC_NoOverride, "ShootoutTemplate"));
	}
	
	public void LoadCloseEncounter()
	{
        GM.CloseDebug();
        Stats.LaunchCombat(Stats.CombatTemplate.CloseEncounterTemplate());
	}
	
	public void LoadDefend()
	{
        GM.CloseDebug();
		Stats.LaunchCombat(Stats.CombatTemplate.HardDefendTemplate());
	}
	
	public void LoadTurret ()
	{
        GM.CloseDebug();
		Stats.LaunchCombat(Stats.CombatTemplate.TurretTemplate(0.0f, 0, 0, 12, 0.2f, 0.2f, 0.0f, 0.0f, 0.0f, 0.0f, 5.0f, 35.0f, 1.0f, Stats.LocationType.LOC_NoOverride, "TurretTemplate"));
	}
	
	public void LoadFinale ()
	{
        GM.CloseDebug();
		// The one loader that sets a location other than LOC_NoOverride, passing LOC_City with
		// this template.
		Stats.LaunchCombat(Stats.CombatTemplate.CollectTemplate(0.0f, 10, 20, 900, 0.1f, 0.1f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 3.0f, Stats.LocationType.LOC_City, "CollectTemplate"));
	}
	
	public void LoadDeer ()
	{
        GM.CloseDebug();
		Stats.LaunchCombat(Stats.CombatTemplate.DeerTemplate(40.0f, 0, 0, 20, 0.0f, 0.0f, 0.0f, 5.0f, 35.0f, 0.0f, 5.0f, 35.0f, 1.0f, Stats.LocationType.LOC_NoOverride, "DeerTemplate"));
	}
	
	public void LoadChase()
	{
        GM.CloseDebug();
		Stats.LaunchCombat(Stats.CombatTemplate.ChaseTemplate(0.0f, 0, 0, 30, 0.0f, 0.0f, 0.0f, 5.0f, 35.0f, 0.0f, 5.0f, 35.0f, 1.0f, Stats.LocationType.LOC_NoOverride, "ChaseTemplate"));
	}
	
	public void LoadHostage()
	{
        GM.CloseDebug();
        Stats.LaunchCombat(Stats.CombatTemplate.HostageTemplate());
	}
	
	public void LoadDog ()
	{
        GM.CloseDebug();
		Stats.LaunchCombat(Stats.CombatTemplate.DogTemplate(60.0f, 4, 6, 12, 0.2f, 0.2f, 0.0f, 5.0f, 35.0f, 1.0f, 5.0f, 35.0f, 1.0f, Stats.LocationType.LOC_NoOverride, "DogTemplate"));
	}
	
	public void LoadTravel ()
	{
        GM.CloseDebug();
		Stats.LaunchCombat(Stats.CombatTemplate.TravelTemplate(0.0f, 0, 12, 30, 0.2f, 0.2f, 0.0f, 5.0f, 35.0f, 0.0f, 5.0f, 35.0f, 3.0f, Stats.LocationType.LOC_NoOverride, "TravelTemplate"));

	}
}
