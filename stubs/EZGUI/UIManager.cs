// Stand-in for EZ GUI (Above and Beyond Software): UIManager, the input singleton; only the keyboard focus is kept.
using UnityEngine;

public class UIManager : MonoBehaviour
{
	static UIManager current;
	public AutoSpriteControlBase FocusObject;

	// the scene's UIManager; one is made when the scene has none
	public static UIManager instance
	{
		get
		{
			if (current == null)
				current = new GameObject("UIManager").AddComponent<UIManager>();
			return current;
		}
	}

	protected virtual void Awake()
	{
		current = this;
	}
}
