/*
 * Sets the attached SpriteText to "Click to type" on Awake, as macOS is false.
 */
using UnityEngine;

public class TapClickType : MonoBehaviour {
	private void Awake(){
		bool macOS = false;
		macOS = false;
		if(macOS == false){
			GetComponent<SpriteText>().Text = "Click to type";
		}
		else{
			GetComponent<SpriteText>().Text = "Tap to type";
		}
	}
}
