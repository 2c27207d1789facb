/*
 * On Awake, rewrites Tap and tap in the attached SpriteText: to click wording when Stats.MouseOnly
 * is set, otherwise to a prompt to use WASD or arrow keys.
 */
using UnityEngine;

public class TapClickWASDReplace : MonoBehaviour {
	private void Awake(){
		bool macOS = false;
		macOS = false;
		if(macOS == false){
			SpriteText txt  = GetComponent<SpriteText>();
			string x = txt.Text;
			if(Stats.MouseOnly){
				x = x.Replace("Tap", "Click");
				x = x.Replace("tap", "click");				
			}
			else{
				x = x.Replace("Tap", "Use WASD or arrow keys");
				x = x.Replace("tap", "use WASD or arrow keys");				
			}
			txt.Text = x;
		}
	}
}
