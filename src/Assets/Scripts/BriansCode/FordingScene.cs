/*
 * Runs the horde-crossing encounter. FordingState rolls the horde's size from Stats.Time and its
 * disposition at random. FordingPanel and MercPanel let the player sneak, fight, wait for a new
 * roll or pay mercenaries, then bring in DrivingPanel. DrivingPanel settles the outcome and
 * applies losses in Awake, then animates the car and shows a FordPopup whose Okay returns to the
 * road and saves. DrivingPanel reads hordeApproach in Awake, so the panels set it before bringing
 * the driving panel in.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DrivingPanel : MonoBehaviour {

	public FordingState fordingState;
	public GameObject fordPopup;
	public GameObject shift;
	public PackedSprite carSprite;
	public PackedSprite mercSprite;
	public AudioClip shootSound;
	public AudioClip failSound;
	public AudioClip winSound;
	private float beepTimer = 0.0f;
	public Vector3 startPos;
	public Vector3 endPos;
	private float speed = 0.1f;
	private Vector3 moveAmount;
	private bool bMessage = false;
	private float successGate = 0.0f;
	private float dieRoll;
	
	private List<eResource> resources;
	private List<int> amounts;
	private PartyMember deadMan = null;
	private bool bSucceed;

	private void OnDestroy() {
		fordingState = null;
		fordPopup = null;
		shift = null;
		carSprite = null;
		mercSprite = null;
		shootSound = null;
		failSound = null;
		winSound = null;
		deadMan = null;
	}

	private void Awake() {
		// The lists are created before Calculate, which fills them through ResourcesToLose.
		resources = new List<eResource>();
		amounts = new List<int>();
		shift.transform.position = startPos;
		
		// Only the mercenary approach keeps the mercenary sprite visible.
		if(fordingState.hordeApproach == eHordeApproach.Fight) {
			carSprite.PlayAnim("Fight");
			mercSprite.gameObject.active = false;
		} else if(fordingState.hordeApproach == eHordeApproach.Merc) {
			carSprite.PlayAnim("Sneak");
			mercSprite.PlayAnim("Fight");
		} else {
			carSprite.PlayAnim("Sneak");
			mercSprite.gameObject.active = false;
		}
		
		
		// moveAmount is 10% of the start-to-end offset, negated by the subtraction, so Update
		// travels at a constant speed covering that offset in about 10 seconds. A start x of -1000
		// and end x of 500 give moveAmount.x -150, a step of +150 per second.
		moveAmount = shift.transform.position - Vector3.Lerp(shift.transform.position, endPos, speed); 
		
		Calculate();
	}

	private void Update() {
		// On failure the car stops at x = 0, and on success it goes on to endPos.x. The popup is
		// built once, guarded by bMessage.
		if(shift.transform.position.x < 0.0f && !bSucceed) {
			shift.transform.position -= moveAmount * Time.deltaTime;
			ShootSound();
		} else if(shift.transform.position.x < endPos.x && bSucceed) {
			shift.transform.position -= moveAmount * Time.deltaTime;
			ShootSound();
		} else {
			if(!bMessage) {
				bMessage = true;
				
				carSprite.StopAnim();
				mercSprite.StopAnim();
				
				GameObject g = (GameObject) GameObject.Instantiate(fordPopup);
				g.transform.parent = transform;
				BTButton btb = g.GetComponentInChildren<BTButton>();
				
				if(bSucceed) {
					AudioManager.Instance.PlaySoundEffect(winSound);
				   
					// A mercenary success bumps only the skull counter, not the fording
					// achievement.
					if(fordingState.hordeApproach == eHordeApproach.Sneak) {
						btb.Text = "You successfully snuck through the horde.";
						if(Stats.BackCarPart != null && Stats.BackCarPart.name == "Ninja Muffler") {
							btb.Text = "Your Ninja Muffler got you silently through the horde.";
						}
						Achievements.Instance.IncrementAchievement(AchievementManager.EAchievementNames.ACH_Fording);
						SkullInfo.Instance.Increment(eSkull.Horde_Sneak);
					} else if(fordingState.hordeApproach == eHordeApproach.Fight) {
						btb.Text = "You successfully fought your way through the horde.";
						if(Stats.TopCarPart != null && Stats.TopCarPart.name == "Chainsaw Windows") {
							btb.Text = "Your Chainsaw Windows kept the horde at bay as you fought your way through.";
						}
						Achievements.Instance.IncrementAchievement(AchievementManager.EAchievementNames.ACH_Fording);
						SkullInfo.Instance.Increment(eSkull.Horde_Shoot);
					} else if(fordingState.hordeApproach == eHordeApproach.Merc) {
						btb.Text = "The mercenaries successfully escorted you through the horde.";
						SkullInfo.Instance.Increment(eSkull.Horde_Escort);
					}
				} else {
					AudioManager.Instance.PlaySoundEffect(failSound);
					
					string s = "You were overrun by the horde. You lost the following:";
					// Amounts are stored negative, so Abs prints the quantity lost; zero entries
					// are left out.
					for(int i = 0; i < resources.Count; i++) {
						if(amounts[i] != 0) {
							s += "\n" + Mathf.Abs(amounts[i]) + " " + Stats.GetResourceString(resources[i], amounts[i]);
						}
					}
					if(deadMan != null) {
						s += "\nIn the resulting struggle, " + deadMan.playerName + " was dragged from the station wagon and eaten alive.";
					}
					btb.Text = s;
				}
			}
		}
	}

	/// <summary>
	/// Adds up frame time and plays one shot per 0.5 s, keeping the remainder so the rhythm doesn't
	/// drift. Sneaking stays silent.
	/// </summary>
	public void ShootSound() {
		if(fordingState.hordeApproach != eHordeApproach.Sneak) {
			beepTimer += Time.deltaTime;
			if(beepTimer >= 0.5f) {
				beepTimer -= 0.5f;
				AudioManager.Instance.PlaySoundEffect(shootSound);
			}
		}
	}

	/// <summary>
	/// Compares a uniform roll in [0,1] with a gate that starts at 0.9. Size and disposition lower
	/// the gate, with disposition weighing more when sneaking and size more when fighting.
	/// Mercenaries, or the matching car part for the chosen approach, set the roll to 0, and since
	/// the lowest gate is 0.2 these always succeed. Sneaking past a Large, Agitated horde gives 0.9
	/// - 0.15 - 0.25 = 0.5.
	/// </summary>
	public void Calculate() {
		successGate = 0.9f;
		dieRoll = UnityEngine.Random.Range(0.0f, 1.0f);
		
		if(fordingState.hordeApproach == eHordeApproach.Merc) {
			dieRoll = 0.0f;
		} else if(fordingState.hordeApproach == eHordeApproach.Sneak) {
			// Horde factors
			if(fordingState.hordeSize == eHordeSize.Small) {
				successGate -= 0.03f;
			}
			if(fordingState.hordeSize == eHordeSize.Moderate) {
				successGate -= 0.06f;
			}
			if(fordingState.hordeSize == eHordeSize.Large) {
				successGate -= 0.15f;
			}
			if(fordingState.hordeSize == eHordeSize.Massive) {
				successGate -= 0.2f;
			}
			
			if(fordingState.hordeDisposition == eHordeDisposition.Docile) {
				successGate = successGate;
			}
			if(fordingState.hordeDisposition == eHordeDisposition.Alert) {
				successGate -= 0.15f;
			}
			if(fordingState.hordeDisposition == eHordeDisposition.Agitated) {
				successGate -= 0.25f;
			}
			if(fordingState.hordeDisposition == eHordeDisposition.Ravenous) {
				successGate -= 0.5f;
			}
			
			if(Stats.BackCarPart != null && Stats.BackCarPart.name == "Ninja Muffler") {
				dieRoll = 0.0f;
			}
		} else if(fordingState.hordeApproach == eHordeApproach.Fight) {
			if(fordingState.hordeSize == eHordeSize.Small) {
				successGate = successGate;
			}
			if(fordingState.hordeSize == eHordeSize.Moderate) {
				successGate -= 0.15f;
			}
			if(fordingState.hordeSize == eHordeSize.Large) {
				successGate -= 0.25f;
			}
			if(fordingState.hordeSize == eHordeSize.Massive) {
				successGate -= 0.5f;
			}
			
			if(fordingState.hordeDisposition == eHordeDisposition.Docile) {
				successGate -= 0.03f;
			}
			if(fordingState.hordeDisposition == eHordeDisposition.Alert) {
				successGate -= 0.06f;
			}
			if(fordingState.hordeDisposition == eHordeDisposition.Agitated) {
				successGate -= 0.15f;
			}
			if(fordingState.hordeDisposition == eHordeDisposition.Ravenous) {
				successGate -= 0.2f;
			}
			
			if(Stats.TopCarPart != null && Stats.TopCarPart.name == "Chainsaw Windows") {
				dieRoll = 0.0f;
			}
		}
		
		Debug.Log("DieRoll: " + dieRoll + " SuccessGate: " + successGate);
		
		if(dieRoll <= successGate) {
			bSucceed = true;
		} else {
			bSucceed = false;
			// error sets how bad the failure is. A roll of 0.95 against 0.5 gives 0.45, so three
			// resources are lost, no one dies and car health drops by (int)(40*0.45) = 18, floored
			// at 0. A death needs error above 0.6, so a gate below 0.4.
			float error = dieRoll - successGate;
			// lose random resources
			// lose party member
			if(error > 0.6f) {
				deadMan = Stats.RandomPartyMember();
				
				ResourcesToLose(3);
			} else if(error > 0.4f) {
				ResourcesToLose(3);
			} else if(error > 0.2f) {
				ResourcesToLose(2);
			} else {
				ResourcesToLose(1);
			}
			
			Stats.CarHealth = Mathf.Max(0, Stats.CarHealth - (int) (40.0f*error));
			// Losses and the death are applied here in Awake, before the car animation plays.
			for(int i = 0; i < resources.Count; i++) {
				Stats.GiveResource(resources[i], amounts[i]);
			}
			
			if(deadMan != null) {
				deadMan.Kill();
			}
		}
	}

	/// <summary>
	/// Draws up to num distinct resources whose stock is above zero. Each loss is the smaller of
	/// the stock and GetResourceAmount(resource, 1.0f), stored as a negative amount. With fewer
	/// valid resources than num, fewer are taken.
	/// </summary>
	public void ResourcesToLose(int num) {
		List<eResource> valids = new List<eResource>();
		
		if(Stats.Ammo > 0) {
			valids.Add(eResource.Ammo);
		}
		if(Stats.Food > 0) {
			valids.Add(eResource.Food);
		}
		if(Stats.Fuel > 0f) {
			valids.Add(eResource.Fuel);
		}
		if(Stats.Scrap > 0) {
			valids.Add(eResource.Scrap);
		}
		if(Stats.Medkit > 0) {
			valids.Add(eResource.Medkit);
		}
		if(Stats.Money > 0) {
			valids.Add(eResource.Money);
		}
		if(Stats.Battery > 0) {
			valids.Add(eResource.Battery);
		}
		if(Stats.Tire > 0) {
			valids.Add(eResource.Tire);
		}
		if(Stats.Muffler > 0) {
			valids.Add(eResource.Muffler);
		}
		
		while(num > 0 && valids.Count > 0) {
			num--;
			int index = UnityEngine.Random.Range(0, valids.Count);
			resources.Add(valids[index]);
			amounts.Add(-Mathf.Min(Stats.GetResource(valids[index]), Stats.GetResourceAmount(valids[index],1.0f)));
			valids.RemoveAt(index);
		}
	}
}

public class FordPopup : MonoBehaviour {

	public AudioClip sound;

	private void OnDestroy() {
		sound = null;
	}

	private void Awake() {
		AudioManager.Instance.PlaySoundEffect(sound);
	}

	public void Okay () {
		GameManager.Transition("Road");
		Stats.LocationState = 4;
		Stats.Save();
	}
}

public class FordingPanel : MonoBehaviour {

	public FordingState fordingState;
	public SpriteText sizeText;
	public SpriteText dispositionText;
	public GameObject mercButton;
	public SpriteText sneakText;
	public SpriteText fightText;

	public bool waitingOnTimePopup = false;
	
	public BetterPanelManager fordingPanelManager;
	public GameObject drivingPanel;

	private void OnDestroy() {
		fordingState = null;
		sizeText = null;
		dispositionText = null;
		mercButton = null;
		sneakText = null;
		fightText = null;
		fordingPanelManager = null;
		drivingPanel = null;
	}

	/// <summary>
	/// Refreshes the labels each time the panel is enabled. The mercenary button shows only when
	/// mercenaries were rolled, and the matching car parts relabel the sneak or fight choice.
	/// </summary>
	private void OnEnable() {
		sizeText.Text = fordingState.hordeSize.ToString();
		dispositionText.Text = fordingState.hordeDisposition.ToString();
		
		mercButton.SetActiveRecursively(fordingState.hasMercs);
		
		if(Stats.BackCarPart != null && Stats.BackCarPart.name == "Ninja Muffler") {
			sneakText.Text = "Automatically sneak through";
		}
		if(Stats.TopCarPart != null && Stats.TopCarPart.name == "Chainsaw Windows") {
			fightText.Text = "Automatically fight through";
		}
	}

	/// <summary>
	/// Spends time through the time popup. Update then waits for the popup to close and rerolls the
	/// horde once.
	/// </summary>
	public void Wait () {
		GameManager.TimePopup(1, eTimeChange.City);
		waitingOnTimePopup = true;
	}

	private void Update () {
		if(waitingOnTimePopup && ! GameManager.bTimePopup) {
			waitingOnTimePopup = false;
			fordingState.CalculateHorde();
			sizeText.Text = fordingState.hordeSize.ToString();
			dispositionText.Text = fordingState.hordeDisposition.ToString();
		}
	}

	public void Sneak () {
		// Sneaking resets the no-prisoners achievement progress to 0, while Fight increments it.
		AchievementManager.UpdateAchievementProgress(AchievementManager.EAchievementNames.ACH_TakeNoPrisoners, 0);
		fordingState.hordeApproach = eHordeApproach.Sneak;
		fordingPanelManager.BringIn(drivingPanel);
	}

	public void Fight () {
		Achievements.Instance.IncrementAchievement(AchievementManager.EAchievementNames.ACH_TakeNoPrisoners);
		fordingState.hordeApproach = eHordeApproach.Fight;
		fordingPanelManager.BringIn(drivingPanel);
	}
}

public class FordingState : MonoBehaviour {
	public eHordeSize hordeSize;
	public eHordeDisposition hordeDisposition;
	public eHordeApproach hordeApproach;
	public bool hasMercs = false;
	
	private void Awake() {
		CalculateHorde();
		// Mercenaries are offered with a 50% chance, rolled once in Awake; Wait rerolls only size
		// and disposition.
		if(UnityEngine.Random.Range(0, 2) == 1) {
			hasMercs = true;
		}
	}

	/// <summary>
	/// Disposition is uniform over four values, since Range with int bounds excludes 4. Size
	/// follows Stats.Time: 0–2 or 22 and up give Massive, 3–6 or 18–21 Large, 7–9 or 15–17
	/// Moderate, and 10–14 Small.
	/// </summary>
	public void CalculateHorde() {
		switch(UnityEngine.Random.Range(0,4)) {
			case 0:
				hordeDisposition = eHordeDisposition.Docile;
				break;
			case 1:
				hordeDisposition = eHordeDisposition.Alert;
				break;
			case 2:
				hordeDisposition = eHordeDisposition.Agitated;
				break;
			case 3:
				hordeDisposition = eHordeDisposition.Ravenous;
				break;
		}
		
		if(Stats.Time <= 2 || Stats.Time >= 22) {
			hordeSize = eHordeSize.Massive;
		} else if((Stats.Time >= 3 && Stats.Time <= 6) || (Stats.Time >= 18 && Stats.Time <= 21)) {
			hordeSize = eHordeSize.Large;
		} else if((Stats.Time >= 7 && Stats.Time <= 9) || (Stats.Time >= 15 && Stats.Time <= 17)) {
			hordeSize = eHordeSize.Moderate;
		} else if(Stats.Time >= 10 && Stats.Time <= 14) {
			hordeSize = eHordeSize.Small;
		}
	}
}

public class FordingText : MonoBehaviour {
	public FordingState fordingState;
	public SpriteText text;

	private void OnDestroy() {
		fordingState = null;
		text = null;
	}

	private void Start () {
		// Enum names are lowercased into the sentence, so Large reads "large".
		text.Text = "You must cross a horde of zombies in order to continue on the road. The horde in front of you is currently " + fordingState.hordeSize.ToString().ToLower() + " in size, and appears to be " +fordingState.hordeDisposition.ToString().ToLower() + ".";
	}
	
	
}

public class MercPanel : MonoBehaviour {

	public FordingState fordingState;
	public BetterPanelManager fordingPanelManager;
	public GameObject drivingPanel;

	private bool waitingOnTimePopup = false;
	
	public UIButton agreeButton;
	
	private void OnDestroy() {
		fordingState = null;
		fordingPanelManager = null;
		drivingPanel = null;
		agreeButton = null;
	}

	/// <summary>
	/// With under 50 money the agree button is disabled and greyed, matching the 50 that Agree
	/// takes.
	/// </summary>
	private void Start() {
		if(Stats.Money < 50) {
			agreeButton.controlIsEnabled = false;
			agreeButton.GetComponentInChildren<SpriteText>().SetColor(new Color(0.5686275f, 0.5686275f, 0.5686275f));
			agreeButton.GetComponentInChildren<SpriteText>().Text = "Agree (Not enough money)";
		}
	}
	
	/// <summary>
	/// Pays 50 and opens a time popup; the approach is set only once Update sees the popup closed.
	/// </summary>
	public void Agree () {
		Stats.GiveResource(eResource.Money, -50f);
		GameManager.TimePopup(4, eTimeChange.City);
		waitingOnTimePopup = true;
	}

	private void Update () {
		if(waitingOnTimePopup && ! GameManager.bTimePopup) {
			waitingOnTimePopup = false;
			AchievementManager.UpdateAchievementProgress(AchievementManager.EAchievementNames.ACH_TakeNoPrisoners, 0);
			fordingState.hordeApproach = eHordeApproach.Merc;
			fordingPanelManager.BringIn(drivingPanel);
		}
	}
}
