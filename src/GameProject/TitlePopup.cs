/*
 * Confirmation popup for starting over: TitlePanel sets bEndlessPrompt and activates the popup,
 * Yes starts the matching new game, and both answers hide it.
 */
using UnityEngine;

public class TitlePopup : MonoBehaviour
{
	
	public AudioClip openSound;
	
	public TitlePanel titlePanel;
	public bool bEndlessPrompt;
	
	void OnDestroy()
	{
		openSound = null;
		titlePanel = null;
	}

    // Use this for initialization
    void OnEnable()
    {
		// Plays on every activation, not only the first.
		AudioManager.Instance.PlaySoundEffect ( openSound );
    }
    
	public void Yes()
	{
		if(bEndlessPrompt)
		{
			titlePanel.NewEndless();
		}
		else
		{
			titlePanel.NewGame();
		}
		
		gameObject.SetActiveRecursively(false);
	}
	
	public void No()
	{
		gameObject.SetActiveRecursively(false);
	}
}
