/*
 * Holds the endless-mode modifier table and stores which modifiers are on. The last
 * EndlessModifiers to run Awake becomes Instance. Lookups match by name, and Save and Load keep
 * the enabled names as one comma-terminated string under the "Modifiers" key.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Modifier {
	public string name;
	public string description;
	public float scoreMod;
	public bool bOn = false;
	public int requiredBounties;
}

public class EndlessModifiers : MonoBehaviour {
	
	public Modifier[] List;
	
	static EndlessModifiers _instance;
	
	public static EndlessModifiers Instance {
		get { return _instance; }
	}

	// Use this for initialization
	void Awake () {
		_instance = this;
	}

	public Modifier FindModifier(string name) {
		foreach(Modifier mod in List) {
			if(mod.name == name) {
				return mod;
			}
		}
		return null;
	}
	
	public bool CheckModifierOn(string name) {
		// Outside endless mode every modifier reads as off, whatever its flag.
		if(!Stats.Endless) {
			return false;
		}
		foreach(Modifier mod in List) {
			if(mod.name == name) {
				return mod.bOn;
			}
		}
		return false;
	}
	
	public void Save() {
		string s = string.Empty;
		foreach(Modifier mod in List) {
			if(mod.bOn) {
				s += mod.name + ",";
			}
		}
		Stats.SerializeString("Modifiers", ref s, true);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	public void Load() {
		string s = string.Empty;
		Stats.SerializeString("Modifiers", ref s, false);
		// Each name must end with a comma, so "A,B," turns on A and B. Unknown names are skipped,
		// text after the last comma is ignored, and modifiers not listed keep their flag.
		while(s.Contains(",")) {
			int i = s.IndexOf(",");
			Modifier mod = FindModifier(s.Substring(0, i));
			if(mod != null) {
				mod.bOn = true;
			}
			s = s.Substring(i + 1, s.Length - i - 1);
		}
		PreviewLabs.PlayerPrefs.Flush();
	}

	public void Reset() {
		for(int i = 0; i < List.Length; i++) {
			List[i].bOn = false;
		}
		Save();
	}
}
