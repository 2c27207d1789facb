using UnityEngine;

public class CarAnim : MonoBehaviour {
	public PackedSprite sprite;
	// Use this for initialization
	void Awake ()
	{
		if (sprite == null) sprite = GetComponent<PackedSprite>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (GPS.Instance.Move && !sprite.IsAnimating())
		{
			sprite.DoAnim(0);
		}
		else if (!GPS.Instance.Move && sprite.IsAnimating())
		{
			#region Not Moving
			sprite.RevertToStatic();
			#endregion
		}
	}
	void OnDestroy()
	{
		sprite = null;
	}
}
