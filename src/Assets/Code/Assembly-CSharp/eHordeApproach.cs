/// <summary>
/// Three horde approaches; Sneak is 0, so an unset field reads as Sneak.
/// </summary>
public enum eHordeApproach
{
    Sneak,
    Fight,
    Merc
}
