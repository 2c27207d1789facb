/*
 * Moves its object to the vertical middle of the screen while a UI control has focus, and back to
 * where it started otherwise.
 */
using UnityEngine;

public class TypingReposition : MonoBehaviour
{
	Vector3 startPosition;
	Vector3 typingPosition;
	
    // Use this for initialization
    void Start()
    {
		startPosition = transform.position;
		// Keeps the starting x and z; only y changes, to half of ScreenWorldSize.y.
		typingPosition = new Vector3(startPosition.x, ((GameManager.ScreenWorldSize.y/2)), startPosition.z);
    }

    // Update is called once per frame
    void Update()
    {
    }
	
	public void RepositionWhenTyping()
	{
		if(UIManager.instance.FocusObject == null)
		{
			transform.position = startPosition;
		}
		else
		{
			transform.position = typingPosition;
		}
	}
}
