using UnityEngine;

public class FuckingQuit : MonoBehaviour
{
	public void Quit()
	{
		Application.LoadLevel("GameIntializer");
	}

	public void Retry()
	{
		Application.LoadLevel("Fuck");
	}
}
