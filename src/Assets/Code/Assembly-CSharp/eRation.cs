public enum eRation
{
    Small,
    Medium,
    Large,
    None = Small
}
