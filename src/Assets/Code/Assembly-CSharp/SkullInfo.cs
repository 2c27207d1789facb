/*
 * Tracks skull goals for endless mode: a serialized List of skulls, and five ActiveSkull slots
 * that each hold progress toward one unearned skull. Increment and Set change the progress of
 * matching slots only when Stats.Endless is true. CheckEarned then marks a finished skull earned,
 * queues its popup and refills the slot with the next free skull, and Save writes everything to
 * player prefs. Load needs the slots created in Awake, and it refills every slot after restoring
 * saved state. Popups show one at a time: QueuePopup shows one now or queues it, and
 * TriggerNextPopup moves to the next.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class Skull
{
	public eSkull type;
	public string text;
	public float goal;
	public bool bEarned;
}

public class SkullInfo : MonoBehaviour 
{
    private static SkullInfo _instance;

    public GameObject skullPopup;
	public Skull[] List;
    public List<ActiveSkull> ActiveSkulls;
    private eSkull CurrentPopup = eSkull.None;
    private ArrayList QueuedPopups; // Holds the currently queued popups

    public static SkullInfo Instance
    {
        get
        {
            return _instance;
        }
    }

    void OnDestroy()
    {
        _instance = null;
        skullPopup = null;
        List = null;
    }

	void Awake()
	{
        // Whichever SkullInfo wakes last becomes the instance, and OnDestroy clears it.
        _instance = this;

        // Save and Load index slots 0 to 4 directly, so the list must keep exactly five entries.
        ActiveSkulls = new List<ActiveSkull>();
        ActiveSkulls.Add(new ActiveSkull());
        ActiveSkulls.Add(new ActiveSkull());
        ActiveSkulls.Add(new ActiveSkull());
        ActiveSkulls.Add(new ActiveSkull());
        ActiveSkulls.Add(new ActiveSkull());
	}

	/// <summary>
	/// Linear search that returns the first skull of that type, or null if there is none.
	/// </summary>
	public Skull GetSkull(eSkull eskull)
	{
		foreach( Skull skull in List )
		{
			if( eskull == skull.type )
			{
				return skull;
			}
		}

		return null;
	}
    
    public int GetSkullCount()
    {
        int iCount = 0;
        
        foreach (Skull skull in List)
        {
            if (skull.bEarned)
            {
                iCount++;
            }
        }
        
        return iCount;
    }

	public void Increment(eSkull eskull)
	{
		Increment(eskull, 1);
	}

    /// <summary>
    /// Every slot whose type matches is updated, and each one is checked and saved right away.
    /// </summary>
    public void Increment(eSkull eskull, int num)
    {
		if( Stats.Endless )
		{
	        for (int i = 0; i < 5; ++i)
	        {
	            if (ActiveSkulls[i].type == eskull)
	            {
	                ActiveSkulls[i].progress += num;
	                CheckEarned(ActiveSkulls[i]);
	                Save();
	            }
	        }
		}
    }

    public void Set(eSkull eskull, int num)
    {
		if( Stats.Endless )
		{
	        for (int i = 0; i < 5; ++i)
	        {
	            if (ActiveSkulls[i].type == eskull)
	            {
	                ActiveSkulls[i].progress = num;
	                CheckEarned(ActiveSkulls[i]);
	                Save();
	            }
	        }
		}
    }

    /// <summary>
    /// When progress reaches the goal, the slot is removed and a fresh one is added at the end of
    /// ActiveSkulls, so slot order shifts but the count stays five. The fresh slot starts with zero
    /// progress. It is added before GetNextSkull runs, so the four other slots' skulls count as
    /// taken. With a goal of 10, progress 9 plus 1 reaches it.
    /// </summary>
    public void CheckEarned(ActiveSkull currentActiveskull)
    {
        if (currentActiveskull.progress >= currentActiveskull.skull.goal)
        {
            currentActiveskull.skull.bEarned = true;
            QueuePopup(currentActiveskull.type);

            ActiveSkulls.Remove(currentActiveskull);
            currentActiveskull = new ActiveSkull();
            ActiveSkulls.Add(currentActiveskull);
            currentActiveskull.skull = GetNextSkull();
            if (currentActiveskull.skull != null)
            {
                currentActiveskull.type = currentActiveskull.skull.type;
            }
            else
            {
                // No unearned skull is left, so the slot stays empty.
                currentActiveskull.type = eSkull.None;
            }
        }
    }

    public void ResetProgress(eSkull eskull)
    {
		if( Stats.Endless )
		{
	        for (int i = 0; i < 5; ++i)
	        {
	            if (ActiveSkulls[i].type == eskull)
	            {
	                ActiveSkulls[i].progress = 0;
	            }
	        }
		}
    }

    /// <summary>
    /// Returns the goal cast to int, which drops any fraction. It logs an error and returns 0
    /// outside endless mode or when no slot matches.
    /// </summary>
    public int GetGoal(eSkull eskull)
    {
		if( Stats.Endless )
		{
	        for (int i = 0; i < 5; ++i)
	        {
	            if (ActiveSkulls[i].type == eskull)
	            {
	                return (int)ActiveSkulls[i].skull.goal;
	            }
	        }
		}

        Debug.LogError("No skull goal found!");
        return 0;
    }
    
    /// <summary>
    /// Picks the first unearned skull in List order that no slot already holds, or null when every
    /// one is earned or taken.
    /// </summary>
    public Skull GetNextSkull()
    {
        for (int i = 0; i < List.Length; ++i)
        {
            if (List[i].bEarned == false)
            {
                bool bNotDuplicate = true;
                foreach (ActiveSkull skull in ActiveSkulls)
                {
                    if (skull.skull == List[i])
                    {
                        bNotDuplicate = false;
                        break;
                    }
                }
                if (bNotDuplicate)
                {
                    return List[i];
                }
            }
        }

        return null;
    }

    public void QueuePopup(eSkull eName)
    {
        // When an skull is earned
        if (CurrentPopup == eSkull.None && Achievements.Instance.NoPopups())
        {
            //set the popup name
            CurrentPopup = eName;

            //Show current popup
            Popup(CurrentPopup);
        }
        else if (CurrentPopup != eName)
        {
            // while the current popup is active, queue this popup
            if (QueuedPopups == null)
            {
                QueuedPopups = new ArrayList();
            }
            QueuedPopups.Add(eName);
        }
    }

    public void TriggerNextPopup()
    {
        // if there is a popup queued and no current popup
        if (QueuedPopups != null && QueuedPopups.Count > 0)
        {
            // get the next popup and remove from queue
            CurrentPopup = (eSkull)QueuedPopups[0];
            QueuedPopups.RemoveAt(0);
            Popup(CurrentPopup);
        }
        else
        {
            CurrentPopup = eSkull.None;
        }
    }

    public void Popup(eSkull eskull)
    {
        GameObject skullObj = (GameObject)Instantiate(skullPopup);
		// GetSkull must find the type, because its text is read without a check.
		string text = GetSkull(eskull).text;
        skullObj.GetComponent<SkullPopup>().Init(text);
    }
    
    public bool NoPopups()
    {
        // True only when nothing is showing and the queue is empty or was never created.
        return CurrentPopup==eSkull.None && !(QueuedPopups != null && QueuedPopups.Count > 0);
    }

    /// <summary>
    /// Format: five slot progress values, each followed by a comma, then one 0 or 1 per skull in
    /// List order. For example, "3,0,12,0,0,101" means slot progress 3,0,12,0,0, with List[0] and
    /// List[2] earned.
    /// </summary>
    public void Save()
    {
        string tempString = string.Empty;
        tempString += ActiveSkulls[0].progress + ",";
        tempString += ActiveSkulls[1].progress + ",";
        tempString += ActiveSkulls[2].progress + ",";
        tempString += ActiveSkulls[3].progress + ",";
        tempString += ActiveSkulls[4].progress + ",";
        foreach (Skull skull in List)
        {
            if (skull.bEarned == true)
            {
                tempString += "1";
            }
            else
            {
                tempString += "0";
            }
        }

        Stats.SerializeString("SkullString", ref tempString, true);
        PreviewLabs.PlayerPrefs.Flush();
    }

    public void Load()
    {
        string tempString = string.Empty;
        Stats.SerializeString("SkullString", ref tempString, false);
        if (!string.IsNullOrEmpty(tempString))
        {
            int i;
            int j = 0;
            // Each comma-ended number goes to the next slot. The text after the last comma is the
            // string of earned flags.
            while (tempString.Contains(","))
            {
                i = tempString.IndexOf(",");
                ActiveSkulls[j].progress = int.Parse(tempString.Substring(0, i));
                tempString = tempString.Substring(i + 1, tempString.Length - i - 1);
                ++j;
            }
            // Stops at whichever runs out first, the List or the flags. Skulls past the end of the
            // string keep their current flag.
            for (j = 0; j < List.Length && tempString.Length > 0; ++j)
            {
                if (tempString.Substring(0,1) == "1")
                {
                    List[j].bEarned = true;
                }
                else
                {
                    List[j].bEarned = false;
                }
                tempString = tempString.Substring(1, tempString.Length - 1);
            }
        }
        for (int i = 0; i < 5; ++i)
        {
            // Clearing this slot first keeps its own old skull from counting as taken. Later slots
            // still hold their old skulls until the loop reaches them.
            ActiveSkulls[i].skull = null;
            ActiveSkulls[i].skull = GetNextSkull();
            // If no skull is found, the slot keeps its previous type.
            if (ActiveSkulls[i].skull != null)
            {
                ActiveSkulls[i].type = ActiveSkulls[i].skull.type;
            }
        }

        PreviewLabs.PlayerPrefs.Flush();
    }

    public class ActiveSkull
    {
        public Skull skull;
        public eSkull type;
        public int progress;
    }
}
