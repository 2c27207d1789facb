// Stand-in for EZ GUI / SpriteManager 2 (Above and Beyond Software): SpriteRoot, the base of every sprite (size, hiding, truncation), and SimpleSprite.
using UnityEngine;

public class SpriteRoot : MonoBehaviour
{
	public float width;
	public float height;
	bool hidden;

	public void SetSize(float w, float h)
	{
		width = w;
		height = h;
	}

	public void Hide(bool tf)
	{
		hidden = tf;
	}

	public bool IsHidden()
	{
		return hidden;
	}

	// would draw only the left fraction (0..1) of the sprite; nothing is drawn here
	public void TruncateRight(float pct)
	{
	}
}

public class SimpleSprite : SpriteRoot
{
}
