/*
 * Shows up to three active combat techs taken from CombatTraining.Instance.List. UpdateTechSlots
 * writes each active tech's name on the next button in list order, and UpdateTechSprites walks the
 * same list in the same order to set the matching sprite's frame and depth from that name. The
 * button text then serves as the lookup key: InfoTech1-3 pass it to DisplayPartInfo, which finds
 * the tech with FindCombatTech and shows or hides the info window. OnEnable hides the window and
 * reruns both refreshes each time the panel opens.
 */
using UnityEngine;

public class CombatTrainingPanel : MonoBehaviour
{
	public GameObject infoWindow;
	
	public SpriteText currentName;
	public SpriteText currentDesc;
	
	public BTButton tech1Button;
	public BTButton tech2Button;
	public BTButton tech3Button;
	
	public PackedSprite training1Spr;
	public PackedSprite training2Spr;
	public PackedSprite training3Spr;
	
	/// <summary>
	/// Cached in Awake, and used by both refresh methods and by DisplayPartInfo.
	/// </summary>
	private CombatTraining combatTrainingInfo;

    void OnDestroy()
    {
		infoWindow = null;
	
		currentName = null;
		currentDesc = null;
		
		tech1Button = null;
		tech2Button = null;
		tech3Button = null;
		
		combatTrainingInfo = null;
    }
	
    void OnEnable() 
	{
		//To make sure we dont have one of the windows up
		infoWindow.SetActiveRecursively(false);
		
		// Both methods count active techs in the same list order, so button N and sprite N always
		// describe the same tech.
		UpdateTechSlots();
		UpdateTechSprites();
	}
	
	void Awake()
	{
		combatTrainingInfo = CombatTraining.Instance;
			
		//To make sure we dont have one of the windows up
		infoWindow.SetActiveRecursively(false);
	}
	
	public void UpdateTechSlots()
	{
		//Disabling all slots
		tech1Button.controlIsEnabled = false;
		tech2Button.controlIsEnabled = false;
		tech3Button.controlIsEnabled = false;
		
		//The default for the slots
		tech1Button.Text = "None";
		tech2Button.Text = "None";
		tech3Button.Text = "None";
		
		//Slots number so we can do messages in debug
		int debugNum = 0;
		// debugNum counts only active techs. For example, if techs 1 and 4 are on, button 1 shows
		// tech 1, button 2 shows tech 4, and button 3 stays on "None" and disabled.
		foreach (CombatTech it in combatTrainingInfo.List)
		{
			if(it.bOn)
			{
				switch(debugNum)
				{
				case 0:
					tech1Button.Text = it.name;
					tech1Button.controlIsEnabled = true;
					break;
				case 1:
					tech2Button.Text = it.name;
					tech2Button.controlIsEnabled = true;
					break;
				case 2:
					tech3Button.Text = it.name;
					tech3Button.controlIsEnabled = true;
					break;
				// A fourth active tech logs an error. A fifth or later one gives debugNum 4 or
				// more, matches no case and is skipped without a message.
				case 3:
					Debug.LogError ("More than 3 Combat Techs are equipped!!!");
					break;
				}
				debugNum++;
			}
		}
	}
	
	public void UpdateTechSprites()
	{
		//Defaulting the sprites to blank
		training1Spr.SetCurFrame(0);
		training2Spr.SetCurFrame(0);
		training3Spr.SetCurFrame(0);
		
		int debugNum = 0;
		foreach (CombatTech it in combatTrainingInfo.List)
		{
			if(it.bOn)
			{
				switch(debugNum)
				{
				case 0:
					training1Spr.SetCurFrame(GetTrainingFrame(it.name));
					// Keeps x and y and sets only the local z from TrainingDepth. For example,
					// "Action Hero" gets frame 1 at z 13.
					training1Spr.transform.localPosition = new Vector3(training1Spr.transform.localPosition.x, 
																	   training1Spr.transform.localPosition.y,
																	   TrainingDepth(it.name));
					break;
				case 1:
					training2Spr.SetCurFrame(GetTrainingFrame(it.name));
					training2Spr.transform.localPosition = new Vector3(training2Spr.transform.localPosition.x, 
																	   training2Spr.transform.localPosition.y,
																	   TrainingDepth(it.name));
					break;
				case 2:
					training3Spr.SetCurFrame(GetTrainingFrame(it.name));
					training3Spr.transform.localPosition = new Vector3(training3Spr.transform.localPosition.x, 
																	   training3Spr.transform.localPosition.y,
																	   TrainingDepth(it.name));
					break;
				case 3:
					Debug.LogError ("More than 3 Combat Techs are equipped!!!");
					break;
				}
				debugNum++;
			}
		}
	}
	
	/// <summary>
	/// Maps a tech name to its sprite frame by exact string match. Any other name, "None" included,
	/// returns 0, the blank frame.
	/// </summary>
	public int GetTrainingFrame(string name)
    {
        switch(name)
        {
        case "Action Hero":
            return 1;
        case "Money Scavenger":
            return 5;
        case "Faster Bullets":
            return 6;
        case "Body Armor":
            return 4;
        case "Medkit Scavenger":
            return 3;
        case "Faster Movement":
            return 2;
        case "Faster Reload":
            return 7;
        case "Carry Capacity+":
            return 8;
        default:
            return 0;
        }
    }
	
	/// <summary>
	/// Local z used for each tech's sprite. Only three names differ from the default of 12.
	/// </summary>
	public int TrainingDepth(string name)
	{
        switch(name)
        {
        case "Action Hero":
            return 13;
        case "Faster Bullets":
            return 11;
        case "Carry Capacity+":
            return 10;
        default:
            return 12;
        }
	}
	
	public void InfoTech1()
	{
		// The button's label is the lookup key. A slot with no tech keeps "None" and its button is
		// disabled.
		DisplayPartInfo(tech1Button.Text);
	}
	
	public void InfoTech2()
	{
		DisplayPartInfo(tech2Button.Text);
	}
	
	public void InfoTech3()
	{
		DisplayPartInfo(tech3Button.Text);
	}
	
	public void DisplayPartInfo(string name)
	{
		CombatTech temp = combatTrainingInfo.FindCombatTech(name);
		
		// When the lookup finds no tech, the window is hidden rather than left showing an old
		// description.
		if(temp != null)
		{
			infoWindow.SetActiveRecursively(true);
			
			currentName.Text 	= temp.name;
			currentDesc.Text 	= temp.description;
		}
		else
		{
			infoWindow.SetActiveRecursively(false);
		}
	}
	
	
}
