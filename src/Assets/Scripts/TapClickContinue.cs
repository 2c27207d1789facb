/*
 * Sets the attached SpriteText to a click prompt on Awake, since macOS is false.
 */
using UnityEngine;

public class TapClickContinue : MonoBehaviour {
	private void Awake(){
		bool macOS = false;
		macOS = false;
		if(macOS == false){
			GetComponent<SpriteText>().Text = "Click anywhere to continue";
		}
		else{
			GetComponent<SpriteText>().Text = "Tap anywhere to continue";
		}
	}
}
