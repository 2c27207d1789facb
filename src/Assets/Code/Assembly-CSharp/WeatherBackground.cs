/*
 * Switches each background sprite to the animation that matches the current weather, but only on a
 * frame where Stats.Weather differs from the value seen the frame before. WeatherFrame maps each
 * weather to an animation index, and any unlisted value maps to 0.
 */
using UnityEngine;

public class WeatherBackground : ScrollingBackground
{
    /// <summary>
    /// Starts at the enum's default value, so the first frame changes animation only if the weather
    /// differs from that default.
    /// </summary>
    private eWeather previousWeather;
    public override void Update()
    {
        base.Update();
        if (previousWeather != Stats.Weather)                   //if we're changing weather conditions...
        {
            //...set the correct animation
            foreach (GameObject prefab in spritePrefabs)
            {
                prefab.GetComponent<PackedSprite>().PlayAnim(WeatherFrame(Stats.Weather));
            }
        }
        previousWeather = Stats.Weather;
    }

    public int WeatherFrame(eWeather condition)
    {
        switch (condition)
        {
            case eWeather.Rain: return 5;
            case eWeather.Blizzard: return 1;
            case eWeather.Sand: return 2;
            case eWeather.Heat: return 3;
            case eWeather.Fog: return 4;
            default: return 0;
        }   
    }
}
