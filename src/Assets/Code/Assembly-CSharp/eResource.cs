/// <summary>
/// Thirteen resource kinds; Random is 0 and the default, and Scrap is last at 12.
/// </summary>
public enum eResource
{
    Random,
    Fuel,
    Food,
    Medkit,
    CarParts,
    Muffler,
    Battery,
    Tire,
    Ammo,
    Money,
    Time,
    Nothing,
    Scrap
}
