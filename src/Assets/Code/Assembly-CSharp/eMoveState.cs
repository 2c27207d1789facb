/// <summary>
/// Six move states, Calculate at 0 through Off at 5; an unset field reads as Calculate.
/// </summary>
public enum eMoveState
{
    Calculate,
    EarlyMessage,
    Moving,
    Message,
    Delay,
    Off
}
