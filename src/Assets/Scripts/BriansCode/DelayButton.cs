using UnityEngine;

public class DelayButton : MonoBehaviour {
	
	private float delayTime = 1.0f;
	private float startTime;
	
	private bool didIt = false;
	
	// Use this for initialization
	private void Start () {
		// Button stays disabled until one second of game time passes, then follows this
		// component's enabled state.
		GetComponent<UIButton>().controlIsEnabled = false;
		startTime = GameManager.GameTime;
	}
	
	// Update is called once per frame
	private void Update () {
		if(!didIt && delayTime + startTime < GameManager.GameTime) {
			GetComponent<UIButton>().controlIsEnabled = this.enabled;
			didIt = true;
		}
	}
}
