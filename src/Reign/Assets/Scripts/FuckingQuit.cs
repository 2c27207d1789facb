/*
 * Button handlers: Quit loads the GameInitializer scene and Retry reloads the Fuck scene.
 */
using UnityEngine;

public class FuckingQuit : MonoBehaviour
{
	public void Quit()
	{
		Application.LoadLevel("GameInitializer");
	}

	public void Retry()
	{
		Application.LoadLevel("Fuck");
	}
}
