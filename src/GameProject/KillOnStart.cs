public class KillOnStart : UnityEngine.MonoBehaviour 
{
	// Use this for initialization
	void Awake () 
	{
		UnityEngine.GameObject.Destroy(this.gameObject);
	}
}
