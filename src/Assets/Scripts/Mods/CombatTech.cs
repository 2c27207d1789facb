/// <summary>
/// A named, described combat technique with an on flag that is saved by name.
/// </summary>
[System.Serializable]
public class CombatTech{
    public string name;
    public string description;
    public bool bOn;
}
