/// <summary>
/// Serializable plain data for one landmark: its name, location value, music clip, icon and splash
/// IDs, and flags.
/// </summary>
[System.Serializable]
public class Landmark
{
    /* FIELDS */

    public string Name;
    public int Location;
    public UnityEngine.AudioClip Music;
    public int iconID = 0;
    public int splashID = 0;
    public bool bCity = false;
    public bool bFording = false;
	public bool bChased;
};
