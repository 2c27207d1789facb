/// <summary>
/// Categories of event, eight in all.
/// </summary>
public enum eEvent
{
    Resource,
    Damage,
    Sickness,
    POI,
    Tombstone,
    Weather,
    Combat,
    Special
}
