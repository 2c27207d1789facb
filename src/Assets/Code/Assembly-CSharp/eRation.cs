/// <summary>
/// Three ration sizes, declared from smallest to largest.
/// </summary>
public enum eRation
{
    Small,
    Medium,
    Large
}
