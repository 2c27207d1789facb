public enum eCondition
{
    Healthy,
    Sick,
    PassedOut,
    Dead
}
