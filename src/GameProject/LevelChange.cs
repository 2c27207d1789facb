/*
 * Makes a button either load a named scene or start a scavenge combat, optionally fading the music
 * out first.
 */
using UnityEngine;

public class LevelChange : MonoBehaviour
{
    public string LevelToLoad;
    public bool scavenge;

    public bool fadeMusic = false;
    public float fadeOutTime;

    void Awake()
    {
        UIButton b = GetComponent<UIButton>();
        // Defaults are applied only when the inspector left the callback empty, so an explicitly
        // assigned target or method name is kept.
        if (b.scriptWithMethodToInvoke == null)
        {
            b.scriptWithMethodToInvoke = this;
        }
        if (b.methodToInvoke == string.Empty)
        {
            b.methodToInvoke = "ChangeLevel";
        }
    }

    public void ChangeLevel()
    {
        if (fadeMusic)
        {
            AudioManager.Instance.FadeOutMusic(fadeOutTime);
        }

        // A named level wins over scavenge; with neither set, only the optional fade runs.
        if (!string.IsNullOrEmpty(LevelToLoad))
        {
            GameManager.Transition(LevelToLoad);
        }
        else if (scavenge)
        {
            Stats.LaunchCombat(Stats.CombatTemplate.ScavengeTemplate(40, 4, 6, 16, 0.2f, 0.2f, 0.05f, 5.0f, 35.0f, 0.05f, 5.0f, 35.0f, 1f, Stats.LocationType.LOC_NoOverride, "ScavengeTemplate"));
        }
    }
}
