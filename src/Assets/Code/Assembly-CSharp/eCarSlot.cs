/// <summary>
/// Five car slots, from Front at 0 to Misc at 4, so an unset field reads as Front.
/// </summary>
public enum eCarSlot
{
    Front,
    Top,
    Bottom,
    Back,
    Misc
}
