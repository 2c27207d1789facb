/*
 * Each frame, refreshes touch state, then calls PressRight once if any of the first three touches
 * is active in the right half of the screen.
 */
using UnityEngine;

public class RightFuckButton : MonoBehaviour
{
	public ControlButtons controlButtons;

	bool bButtonDown = false;

	void Update()
	{
		// LeftFuckButton reads this same touch state without refreshing it.
		TouchManager.ProcessTouches();
		TouchPhaseEnum p;
		Rect r = new Rect(0.5f * Screen.width, 0, 0.5f * Screen.width, 1f * Screen.height);
		
		bButtonDown = false;
		
		for(int t = 0; t < 3; t++)
		{
			TouchManager.GetTouchPhase(t, out p);
			
			if(p == TouchPhaseEnum.BEGAN || p == TouchPhaseEnum.MOVED || p == TouchPhaseEnum.STATIONARY)
			{
				Vector2 pos;
				TouchManager.GetTouchPos(t, out pos);
				// Positions with a zero coordinate are not filtered out here.
				if(r.Contains(pos))
				{
					bButtonDown = true;
				}
			}
		}	
		
		if(bButtonDown)
		{
			controlButtons.PressRight();
		}
	}

	void OnMouseDrag()
	{

	}
}
