/// <summary>
/// Five touch phases, numbered from BEGAN at 0 to CANCELED at 4 in declared order.
/// </summary>
public enum TouchPhaseEnum
{
    BEGAN,
    MOVED,
    STATIONARY,
    ENDED,
    CANCELED
}
