/*
 * Plays a sound on open and offers a yes/no choice: Yes and No save the answer through
 * Stats.SaveSwarm, then both start a new endless or regular game when bNew is set, or load a game
 * otherwise, and deactivate the popup.
 */
using UnityEngine;

public class SwarmPopup : MonoBehaviour {

	public AudioClip openSound;
	public TitlePanel titlePanel;
	public bool bNew;
	
	private void OnDestroy(){
		//foreign
		this.openSound = null;
		this.titlePanel = null;
		
	}
	private void Awake(){		
		AudioManager.Instance.PlaySoundEffect(openSound);
	}
	
	public void Yes(){
		Stats.SaveSwarm(true);
		if(bNew == true){
			if(Stats.Endless == true){
				titlePanel.NewEndless();
			}
			else{
				titlePanel.NewGame();
			}
		}
		else{
			titlePanel.LoadGame();
		}
		this.gameObject.SetActiveRecursively(false);
	}
	
	public void No(){
		Stats.SaveSwarm(false);
		if(bNew == true){
			if(Stats.Endless == true){
				titlePanel.NewEndless();
			}
			else{
				titlePanel.NewGame();
			}
		}
		else{
			titlePanel.LoadGame();
		}
		this.gameObject.SetActiveRecursively(false);
	}
}
