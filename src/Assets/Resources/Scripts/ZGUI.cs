/*
 * Static helpers that scale the following IMGUI drawing evenly, about the screen's top-left corner
 * or its centre.
 */
using UnityEngine;

public class ZGUI {
	
	public static void ScaleDraw()
	{
	}
	
	public static void ScaleDraw(Rect inRect)
	{
		// The rectangle is ignored; the global GameManager.Scale is applied instead.
		ScaleDraw(GameManager.Scale);
	}
	
	public static void ScaleDraw(float inSize)
	{
		GUIUtility.ScaleAroundPivot(new Vector2(inSize, inSize), new Vector2(0, 0));
	}

	public static void ScaleDrawCenter (float inSize)
	{
		GUIUtility.ScaleAroundPivot(new Vector2(inSize, inSize), new Vector2(Screen.width/2, Screen.height/2));
	}
}
