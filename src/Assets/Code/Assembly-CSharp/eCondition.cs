/// <summary>
/// Fine and Normal are aliases of Healthy, so all three are 0 and compare equal.
/// </summary>
public enum eCondition
{
    Healthy,
    Sick,
    PassedOut,
    Dead,
    Fine = Healthy,
    Normal = Healthy
}
