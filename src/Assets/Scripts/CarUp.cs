/// <summary>
/// Describes one car upgrade and reads or writes its fields under keys that share SlotPrefix.
/// </summary>
[System.Serializable]
public class CarUp 
{
	public eCarSlot slot;
	public string name;
	public string description;
	public int frame;
	
	public void Serialize(string SlotPrefix, bool bSaving)
    {
        // The enum round-trips through an int so the int serializer can fill it on load.
        int tempSlot = (int)slot;
        
        Stats.SerializeInt(SlotPrefix + "CarPartSlot", ref tempSlot, bSaving);
            
        slot = (eCarSlot)tempSlot;
        
        Stats.SerializeString(SlotPrefix + "CarPartName", ref name, bSaving);
        Stats.SerializeString(SlotPrefix + "CarPartDescription", ref description, bSaving);
        Stats.SerializeInt(SlotPrefix + "CarPartFrame", ref frame, bSaving);
	}
}
