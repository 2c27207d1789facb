using UnityEngine;

// GameManager.Transit: covers the screen, changes the level or panel behind the cover, then uncovers it with the BlockTransition and goes away
public class Transition : MonoBehaviour
{
	public GameObject cover;	// a sprite scaled over the whole screen
	public GameObject reveal;	// an inactive child holding the BlockTransition; it destroys itself when the screen is uncovered
	public float coverTime = 0.25f;
	
	private string level;
	private BetterPanelManager panelManager;
	private GameObject panel;
	private float timer = 0;
	private bool bChanged = false;
	
	void OnDestroy()
	{
		cover = null;
		reveal = null;
		panelManager = null;
		panel = null;
	}
	
	public void Init(string level)
	{
		this.level = level;
		DontDestroyOnLoad(gameObject);
		Cover();
	}
	
	public void Init(BetterPanelManager bpm, GameObject panel)
	{
		panelManager = bpm;
		this.panel = panel;
		Cover();
	}
	
	private void Cover()
	{
		cover.transform.localScale = new Vector3(GameManager.ScreenWorldSize.x, GameManager.ScreenWorldSize.y, 1);
		cover.active = true;
	}
	
	void Update()
	{
		timer += Time.deltaTime;
		if (timer < coverTime)
			return;
		
		if (!bChanged)
		{
			bChanged = true;
			if (panelManager != null)
				panelManager.BringIn(panel);
			else
				Application.LoadLevel(level);
		}
		else if (reveal == null)
		{
			Destroy(gameObject);
		}
		else if (!reveal.active)
		{
			cover.active = false;
			reveal.active = true;
		}
	}
}
