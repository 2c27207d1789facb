// Stand-in for EZ GUI (Above and Beyond Software): UIScrollList and UIListItemContainer.
// Added items become children of the list, stacked downwards; an item's extent is the tallest sprite or text in it.
using System.Collections.Generic;
using UnityEngine;

public class UIListItemContainer : MonoBehaviour
{
}

public class UIScrollList : MonoBehaviour
{
	List<GameObject> items = new List<GameObject>();
	float scrollPosition;

	public int Count
	{
		get
		{
			items.RemoveAll(item => item == null);
			return items.Count;
		}
	}

	public float ContentExtents
	{
		get
		{
			float extents = 0f;
			foreach (GameObject item in items)
				if (item != null)
					extents += Extent(item);
			return extents;
		}
	}

	// 0 (top) .. 1 (bottom)
	public float ScrollPosition
	{
		get { return scrollPosition; }
		set { scrollPosition = UISlider.Clamp01(value); }
	}

	public void AddItem(GameObject item)
	{
		float top = ContentExtents;
		item.transform.parent = transform;
		item.transform.localPosition = new Vector3(0f, -top, 0f);
		items.Add(item);
	}

	public void AddItem(UIListItemContainer item)
	{
		AddItem(item.gameObject);
	}

	public void ClearList(bool destroy)
	{
		if (destroy)
			foreach (GameObject item in items)
				if (item != null)
					Destroy(item);
		items.Clear();
		scrollPosition = 0f;
	}

	static float Extent(GameObject item)
	{
		float extent = 0f;
		foreach (SpriteRoot sprite in item.GetComponentsInChildren<SpriteRoot>())
			if (sprite.height > extent)
				extent = sprite.height;
		foreach (SpriteText text in item.GetComponentsInChildren<SpriteText>())
			if (text.TopLeft.y - text.BottomRight.y > extent)
				extent = text.TopLeft.y - text.BottomRight.y;
		return extent;
	}
}
