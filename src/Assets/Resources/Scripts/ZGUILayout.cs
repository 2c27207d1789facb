/*
 * BeginFullCenter opens an area centred on screen and surrounds it with flexible space, so content
 * drawn before the matching EndFullCenter sits in the middle.
 */
using UnityEngine;

public class ZGUILayout {
	
	public static void BeginFullCenter()
	{
		BeginFullCenter(0);
	}
	
	public static void BeginFullCenter(float buffer)
	{
		float scale = GameManager.Scale;
		// Size is divided by the GUI scale, then trimmed by the buffer on both sides: width 1920,
		// scale 2, buffer 10 gives 940.
		float w = (Screen.width/scale) - (buffer*2); 
		float h = (Screen.height/scale) - (buffer*2);
		
		GUILayout.BeginArea(new Rect((Screen.width - w)/2, (Screen.height - h)/2, w, h));
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.BeginVertical();
		GUILayout.FlexibleSpace();
			
	}
	
	public static void EndFullCenter()
	{
		// Closes the groups in the reverse order BeginFullCenter opened them.
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
			
	}
}
