/*
 * On Awake, rewrites Tap and tap in the attached SpriteText to Click and click.
 */
using UnityEngine;

public class TapClickReplace : MonoBehaviour {
	private void Awake(){
		bool macOS = false;
		macOS = false;
		if(macOS == false){
			SpriteText txt  = GetComponent<SpriteText>();
			string x = txt.Text;
			x = x.Replace("Tap", "Click");
			x = x.Replace("tap", "click");
			txt.Text = x;
		}
	}
}
