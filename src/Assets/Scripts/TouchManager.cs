/*
 * Turns the left mouse button into a record of at most one touch, rebuilt no more than once a
 * frame. Every getter calls ProcessTouches first, so callers can ask in any order and still see
 * the same frame's data.
 */
using UnityEngine;

// the touches of this frame; the mouse (left button) stands in for the first finger
public static class TouchManager
{
	private static TouchItem[] touches = new TouchItem[1];
	/// <summary>
	/// Either 0 (button not involved this frame) or 1, so any index above 0 always misses.
	/// </summary>
	private static int count = 0;
	private static int lastFrame = -1;
	private static Vector2 lastPos;
	
	public static int touchCount
	{
		get
		{
			ProcessTouches();
			return count;
		}
	}
	
	// reads the input once a frame, however many callers ask
	public static void ProcessTouches()
	{
		if (lastFrame == Time.frameCount)
			return;
		lastFrame = Time.frameCount;
		
		Vector2 pos = Input.mousePosition;
		count = 1;
		if (Input.GetMouseButtonDown(0))
		{
			touches[0].phase = TouchPhaseEnum.BEGAN;
			// Resetting to the press point makes the delta zero on the frame the touch begins.
			lastPos = pos;
		}
		else if (Input.GetMouseButtonUp(0))
			touches[0].phase = TouchPhaseEnum.ENDED;
		else if (Input.GetMouseButton(0))
			touches[0].phase = (pos != lastPos) ? TouchPhaseEnum.MOVED : TouchPhaseEnum.STATIONARY;
		else
			count = 0;
		
		touches[0].position = pos;
		touches[0].deltaPosition = pos - lastPos;
		lastPos = pos;
	}
	
	public static bool GetTouchPhase(int index, out TouchPhaseEnum phase)
	{
		ProcessTouches();
		// For example, GetTouchPhase(1, ...) always gives CANCELED and false, since count is never
		// above 1.
		phase = (index < count) ? touches[index].phase : TouchPhaseEnum.CANCELED;
		return index < count;
	}
	
	public static bool GetTouchPos(int index, out Vector2 pos)
	{
		ProcessTouches();
		pos = (index < count) ? touches[index].position : Vector2.zero;
		return index < count;
	}
	
	public static bool GetTouchDeltaPos(int index, out Vector2 delta)
	{
		ProcessTouches();
		delta = (index < count) ? touches[index].deltaPosition : Vector2.zero;
		return index < count;
	}
}
