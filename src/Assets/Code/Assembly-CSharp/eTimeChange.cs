/// <summary>
/// Four time-change kinds numbered 0 to 3; Normal is 0 and the default.
/// </summary>
public enum eTimeChange
{
    Normal,
    Rest,
    City,
    Trade
}
