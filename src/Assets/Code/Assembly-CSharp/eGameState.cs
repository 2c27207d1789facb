/// <summary>
/// Seven game states numbered 0 to 6; Title is 0 and the default value.
/// </summary>
public enum eGameState
{
    Title,
    Road,
    Hunting,
    PauseMenu,
    CityMenu,
    Convo,
    Other
}
