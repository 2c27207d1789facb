/*
 * Holds an achievement popup's text fields and frame, and destroys the whole popup object when
 * closed.
 */
using UnityEngine;

public class AchievementMenuPopup : MonoBehaviour {
	
	public SpriteText	achievementName;
	public SpriteText	description;
	public SpriteText	author;
	public GameObject	frame;
	
	public Vector3		sprPos;
	
	void OnDestroy()
	{
		achievementName = null;
		description = null;
		author = null;
		frame = null;
	}
	
	public void Close()
	{
		Destroy (gameObject);
	}
}
