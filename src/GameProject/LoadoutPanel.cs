using UnityEngine;

// the endless loadout (TitlePanel.loadoutPanel): a toggle for each endless modifier, open once enough skull bounties are earned; then on to the party
public class LoadoutPanel : MonoBehaviour
{
	public UIStateToggleBtn[] toggles;
	
	void OnEnable()
	{
		for(int i = 0; i < toggles.Length; i++)
		{
			Modifier mod = EndlessModifiers.Instance.List[i];
			toggles[i].controlIsEnabled = SkullInfo.Instance.GetSkullCount() >= mod.requiredBounties;
			toggles[i].SetToggleState(mod.bOn ? "True" : "False");
		}
		Toggle();
	}
	
	public void Toggle()
	{
		for(int i = 0; i < toggles.Length; i++)
		{
			Modifier mod = EndlessModifiers.Instance.List[i];
			mod.bOn = toggles[i].StateNum == 1;
			if(toggles[i].controlIsEnabled)
				toggles[i].Text = mod.name + ": " + (mod.bOn ? "On" : "Off") + " (" + mod.scoreMod + "% score) - " + mod.description;
			else
				toggles[i].Text = mod.name + ": needs " + mod.requiredBounties + " skull bounties";
		}
	}
	
	public void Go()
	{
		EndlessModifiers.Instance.Save();
		Stats.Baby = EndlessModifiers.Instance.CheckModifierOn("Baby On Board");
		TitlePanel.Instance.panelManager.BringIn(TitlePanel.Instance.nextPanel);
	}
}
