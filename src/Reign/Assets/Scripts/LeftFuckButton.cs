/*
 * Each frame, calls PressLeft once if any of the first three touches is active in the left half of
 * the screen.
 */
using UnityEngine;

public class LeftFuckButton : MonoBehaviour
{

	public ControlButtons controlButtons;

	bool bButtonDown = false;
	
	void Update()
	{
		TouchPhaseEnum p;
		Rect r = new Rect(0, 0, 0.5f * Screen.width, 1f * Screen.height);

		bButtonDown = false;

		for(int t = 0; t < 3; t++)
		{
			// Reads touch state without calling TouchManager.ProcessTouches; RightFuckButton makes
			// that call.
			TouchManager.GetTouchPhase(t, out p);

			if(p == TouchPhaseEnum.BEGAN || p == TouchPhaseEnum.MOVED || p == TouchPhaseEnum.STATIONARY)
			{
				Vector2 pos;
				TouchManager.GetTouchPos(t, out pos);
				// A position of zero on either axis is ignored.
				if(pos.x != 0 &&
				   pos.y != 0 &&
				   r.Contains(pos))
				{
					bButtonDown = true;
				}
			}
		}	

		if(bButtonDown)
		{
			controlButtons.PressLeft();
		}
	}

	void OnMouseDrag()
	{
		
	}
}
