/*
 * Assigns each upgrade in List to one of five per-slot lists, once, in Awake, and hands out random
 * parts from those lists. Awake also publishes the component through the static Instance, and
 * OnDestroy clears it, so callers need Awake to have run first. Both pickers depend on the
 * per-slot lists filled in Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class CarUpgrades : MonoBehaviour 
{
    /// <summary>
    /// Set by whichever instance ran Awake last; stays null before any Awake and after OnDestroy.
    /// </summary>
    private static CarUpgrades _instance;
    public static CarUpgrades Instance { get { return _instance; } }
    
    public CarUp[] List;
    private List<CarUp> frontParts;
    private List<CarUp> topParts;
    private List<CarUp> bottomParts;
    private List<CarUp> backParts;
    private List<CarUp> miscParts;
    
    void OnDestroy()
    {
        _instance = null;
        List = null;
        frontParts = null;
        topParts = null;
        bottomParts = null;
        backParts = null;
        miscParts = null;
    }
    
    private void Awake()
    {
        _instance = this;
        
        frontParts = new List<CarUp>();
        topParts = new List<CarUp>();
        bottomParts = new List<CarUp>();
        backParts = new List<CarUp>();
        miscParts = new List<CarUp>();
        
        // Filling happens once, so edits to List after Awake never reach the per-slot lists.
        foreach(CarUp part in List)
        {
            switch(part.slot)
            {
                case eCarSlot.Front:
                    frontParts.Add(part);
                    break;
                case eCarSlot.Top:
                    topParts.Add(part);
                    break;
                case eCarSlot.Bottom:
                    bottomParts.Add(part);
                    break;
                case eCarSlot.Back:
                    backParts.Add(part);
                    break;
                case eCarSlot.Misc:
                    miscParts.Add(part);
                    break;
                // Parts whose slot is none of the five are skipped and can never be returned.
                default:
                    break;
            }
        }
    }
    
    public CarUp GetRandomPart()
    {
        // Picks a slot uniformly, then a part within it, so parts in sparse slots come up more
        // often: with 1 Front part and 9 Misc parts, the Front part has 1/5 odds but each Misc
        // part 1/45.
        switch(Random.Range(0,5))
        {
            case 0:
                // The int overload of Random.Range excludes its max, so indexes stay in range; an
                // empty list still throws here.
                return frontParts[Random.Range(0, frontParts.Count)];
            case 1:
                return topParts[Random.Range(0, topParts.Count)];
            case 2:
                return bottomParts[Random.Range(0, bottomParts.Count)];
            case 3:
                return backParts[Random.Range(0, backParts.Count)];
            default:
                return miscParts[Random.Range(0, miscParts.Count)];
        }
    }
    
    public CarUp GetRandomPart(eCarSlot slot)
    {
        switch(slot)
        {
            case eCarSlot.Front:
                return frontParts[Random.Range(0, frontParts.Count)];
            case eCarSlot.Top:
                return topParts[Random.Range(0, topParts.Count)];
            case eCarSlot.Bottom:
                return bottomParts[Random.Range(0, bottomParts.Count)];
            case eCarSlot.Back:
                return backParts[Random.Range(0, backParts.Count)];
            // Any slot value other than the four named cases draws from the misc list.
            default:
                return miscParts[Random.Range(0, miscParts.Count)];
        }
    }
}
