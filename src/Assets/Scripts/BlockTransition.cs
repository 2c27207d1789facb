/*
 * Covers the screen with a grid of tiles and removes them one at a time, in creation order, over
 * totalTime, then destroys itself. Start builds the grid and works out the delay per tile; Update
 * uses up elapsed game time in steps of that delay.
 */
using UnityEngine;
using System.Collections.Generic;

public class BlockTransition : MonoBehaviour 
{
	public GameObject bar;
	private List<GameObject> bars;
    
    public bool BIntro = false;
    
    private float lastTick = 0;
    
    public float totalTime = 0;
    private float timeDelay = 0;
    
    private float gridX = 0;
    private float gridY = 0;
    
    private Vector2 tileSize;
    private float gridSize;
    
    void OnDestroy()
    {
        bar = null;
        bars = null;
    }

	public void Start ()
	{
        if (BIntro && !Stats.bTutorial)
        {
            Camera.main.backgroundColor = Color.white;
        }
        
        //block out the entire screen
        gridX = Mathf.Floor(GameManager.ScreenWorldSize.x / 64);
        gridY = Mathf.Floor(GameManager.ScreenWorldSize.y / 64);
        
        tileSize = new Vector2(GameManager.ScreenWorldSize.x / gridX, GameManager.ScreenWorldSize.y /gridY);
        
        gridSize = gridX * gridY;
		
        float startX = (GameManager.ScreenWorldSize.x / -2);
        float startY = (GameManager.ScreenWorldSize.y / 2);
        
		bars = new List<GameObject>();
        
        for (int y = 0; y<gridY; y++)
        {
            for (int x = 0; x<gridX; x++)
            {
                // Tiles are laid out row by row from the top-left corner, each centred in its
                // cell, at z -99.
                GameObject newBar = (GameObject)Instantiate(bar, new Vector3(startX + tileSize.x/2 + x * tileSize.x, startY - tileSize.y/2 - y * tileSize.y, -99), Quaternion.identity);
                newBar.GetComponent<SimpleSprite>().transform.localScale = new Vector3(tileSize.x, tileSize.y);
                newBar.transform.parent = gameObject.transform;
                bars.Add(newBar);
            }
        }
		
        lastTick = GameManager.GameTime;
        timeDelay = totalTime / gridSize;
	}

	private void Update ()
	{
		// The loop lets one frame remove several tiles when a frame takes longer than timeDelay;
		// after the last tile is gone, this object is destroyed.
		while (timeDelay + lastTick < GameManager.GameTime)
		{
			if (bars.Count > 0)
			{
				Destroy(bars[0]);
			    bars.RemoveAt(0);
			}
			else
			{
				Destroy(gameObject);
			}
			lastTick += timeDelay;
		}
	}
}
