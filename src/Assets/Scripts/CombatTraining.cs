/*
 * Holds the combat techniques as a shared instance and saves or loads which ones are switched on.
 * Save writes the names of the enabled techniques as one comma-terminated string. Load walks that
 * string and switches each named technique on, and Reset switches them all off and saves.
 */
using UnityEngine;

public class CombatTraining : MonoBehaviour {
    private static CombatTraining _instance;
    public static CombatTraining Instance { get { return _instance; } }
    
    public CombatTech[] List;
    
    private void Awake()
    {
        _instance = this;
    }
    
    public CombatTech FindCombatTech(string name)
    {
        foreach(CombatTech temp in List)
        {
            if (temp.name == name)
            {
                return temp;
            }
        }
        
        return null;
    }
    
    public bool CheckCombatTechOn(string name)
    {
        foreach(CombatTech temp in List)
        {
            if (temp.name == name)
            {
                return temp.bOn;
            }
        }
        
        return false;
    }
    
    public CombatTech GetRandom()
    {
        // Random.Range with int arguments excludes the upper bound, so any entry can be returned.
        return List[Random.Range(0, List.Length)];
    }
    
    public void Save()
    {
        string SaveString = string.Empty;
        
        foreach (CombatTech temp in List)
        {
            if (temp.bOn)
            {
                // Each name is followed by a comma, for example "A,B,", and Load relies on that
                // comma to find the last name.
                SaveString += temp.name + ",";
            }
        }
 
        Stats.SerializeString("CombatTechniques", ref SaveString, true);
        
        PreviewLabs.PlayerPrefs.Flush();
    }
 
    public void Load()
    {
        string LoadString = string.Empty;
 
        Stats.SerializeString("CombatTechniques", ref LoadString, false);

        // Load only switches techniques on: ones already on stay on, and any text after the last
        // comma is ignored.
        while (LoadString.Contains(","))
        {
            int index = LoadString.IndexOf(",");
            FindCombatTech(LoadString.Substring(0, index)).bOn = true;
            LoadString = LoadString.Substring(index + 1, LoadString.Length - index - 1);
        }
        
        PreviewLabs.PlayerPrefs.Flush();
    }
    
    public void Reset()
    {
        for (int i = 0; i < List.Length; i++)
        {
            List[i].bOn = false;
        }
        
        Save();
    }
}
