/// <summary>
/// Four horde sizes numbered Small at 0 to Massive at 3; the default value is Small.
/// </summary>
public enum eHordeSize
{
    Small,
    Moderate,
    Large,
    Massive
}
