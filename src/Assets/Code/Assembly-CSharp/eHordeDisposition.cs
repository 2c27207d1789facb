/// <summary>
/// Four dispositions in declared order, Docile at 0 to Ravenous at 3, so they can be compared with
/// less-than and greater-than.
/// </summary>
public enum eHordeDisposition
{
    Docile,
    Alert,
    Agitated,
    Ravenous
}
