/*
 * Builds a grid of achievement buttons on the first enable only; on every enable it shows each
 * button's frame only for achievements whose progress is above .99, then writes the earned count
 * out of 28.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchievementPanel : MonoBehaviour {
	public GameObject chevySprites;
	public GameObject buttonChevy;
	public GameObject chevyHolder;
	public SpriteText earned;
	
	
	private float startX = -423;
	private float startY = 210;
	private float increment = 141;
	
	private List<ChevyButton> cbList;
	private bool bInitialized;
	
	void OnDestroy()
	{
		chevySprites = null;
		buttonChevy = null;
		chevyHolder = null;
		earned = null;
		
		cbList = null;
	}
	
	void OnEnable()
	{
		if(!bInitialized)
		{
			cbList = new List<ChevyButton>();
			int tempID = 0;
			// Four rows of seven give IDs 0 to 27 in row order; for example, ID 9 is row 1, column
			// 2, placed at (-141, 69).
			for(int i = 0; i < 4; ++i)
			{
				for(int j = 0; j < 7; ++j)
				{
					Vector3 tempPos = new Vector3(startX + (increment * j), startY - (increment * i));
					GameObject go = (GameObject)Instantiate(buttonChevy, tempPos, Quaternion.identity);
					ChevyButton temp = go.GetComponent<ChevyButton>();
					temp.chevyID = tempID;
					cbList.Add(temp);
					
					GameObject tempSprite = (GameObject)Instantiate(chevySprites, tempPos, Quaternion.identity);
					tempSprite.GetComponent<PackedSprite>().PlayAnim(0);
					// Sets the sprite to this achievement's own frame, so the achievement list
					// needs at least 28 entries.
					tempSprite.GetComponent<PackedSprite>().SetCurFrame(Achievements.Instance.List[tempID].frame);
					tempSprite.transform.parent = go.transform;
					go.transform.parent = chevyHolder.transform;
					
					++tempID;
				}
			}
			bInitialized = true;
		}
		
		int earnedCount = 0;
		foreach(ChevyButton cb in cbList)
		{
			// Assigns the frame's visibility and tests that same value, so each shown frame is
			// counted as earned.
			if(cb.frame.active = (AchievementManager.GetAchievementProgress( Achievements.Instance.List[ cb.chevyID ].AchID ) > .99))
			{
				earnedCount++;
			}
		}
		
		earned.Text = "Earned: " + earnedCount + "/28";
	}
}
