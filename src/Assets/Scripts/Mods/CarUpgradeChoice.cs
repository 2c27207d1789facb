/*
 * Compares the pending upgrade in GameManager.tempCarUpgrade with the upgrade equipped in the same
 * slot, showing each one's name, description and icon frame. Both icons are instantiated from one
 * sprite sheet as children of this object. Choosing the new part gives it to the player and then
 * takes the shared exit, which clears the pending upgrade and moves to the Road scene; keeping the
 * old part takes only the exit.
 */
using UnityEngine;

public class CarUpgradeChoice : MonoBehaviour 
{
    public GameObject carUpSpriteSheet;
    //new
    public SpriteText newName;
    public SpriteText newDesc;
    private PackedSprite newIcon;
    public Vector3 newIconPos;
    //current
    public SpriteText oldName;
    public SpriteText oldDesc;
    private PackedSprite oldIcon;
    public Vector3 oldIconPos;
    
    void OnDestroy()
    {
        carUpSpriteSheet = null;
        newName = null;
        newDesc = null;
        newIcon = null;
        oldName = null;
        oldDesc = null;
        oldIcon = null;
    }
    
    public void Awake ()
    {
        // tempCarUpgrade must be set before this object wakes, because Awake, Start and NewPart
        // all read it.
        CarUp newPart = GameManager.tempCarUpgrade;
        newName.Text = newPart.name;
        newDesc.Text = newPart.description;
        
        GameObject instObj = (GameObject)Instantiate(carUpSpriteSheet, newIconPos, Quaternion.identity);
        instObj.transform.parent = transform;
        newIcon = instObj.GetComponent<PackedSprite>();
        newIcon.PlayAnim(0);
        newIcon.SetCurFrame(newPart.frame);
            
        CarUp oldPart = Stats.GetEquippedCarUpgrade(GameManager.tempCarUpgrade.slot);
        oldName.Text = oldPart.name;
        oldDesc.Text = oldPart.description;
            
        instObj = (GameObject)Instantiate(carUpSpriteSheet, oldIconPos, Quaternion.identity);
        instObj.transform.parent = transform;
        oldIcon = instObj.GetComponent<PackedSprite>();
        
        oldIcon.PlayAnim(0);
        oldIcon.SetCurFrame(oldPart.frame);
    }

    public void Start()
    {
        //new
        newIcon.PlayAnim(0);
        // Start sets the animation and frame again, using the same values as Awake.
        newIcon.SetCurFrame(GameManager.tempCarUpgrade.frame);
            
        //old
        oldIcon.PlayAnim(0);
        oldIcon.SetCurFrame(Stats.GetEquippedCarUpgrade(GameManager.tempCarUpgrade.slot).frame);
    }
 	
 	public void NewPart()
    {
        Stats.GiveCarUpgrade(GameManager.tempCarUpgrade);
        OldPart();
    }   
    
    public void OldPart()
    {
        GameManager.tempCarUpgrade = null;
        GameManager.Transition("Road");
    }
}
