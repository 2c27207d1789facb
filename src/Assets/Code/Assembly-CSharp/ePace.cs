/// <summary>
/// Three paces; Slow is 0, so default(ePace) is Slow, not Normal.
/// </summary>
public enum ePace
{
    Slow,
    Normal,
    Fast
}
