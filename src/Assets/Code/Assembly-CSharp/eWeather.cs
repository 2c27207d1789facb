/// <summary>
/// Six weather values, Normal at 0 through Fog at 5; default(eWeather) is Normal.
/// </summary>
public enum eWeather
{
    Normal,
    Rain,
    Blizzard,
    Sand,
    Heat,
    Fog
}
