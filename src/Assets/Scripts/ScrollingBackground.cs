/*
 * Tiles copies of a sprite prefab in a horizontal strip wide enough to cover the screen. The strip
 * scrolls to the right, either constantly when bAutoScroll is set or while GPS reports movement,
 * scaled by GPS's speed modifier. A tile that passes the right edge is moved back by the strip's
 * length to its left end, so the strip loops without a break.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScrollingBackground : MonoBehaviour
{
    /// <summary>
    /// World units per second, moving toward +x.
    /// </summary>
    public float speed = 400;
    public bool bAutoScroll = false; // Stupid fudge

    public GameObject spritePrefab; // Single, multiple
    public List<GameObject> spritePrefabs;

    private int listSize; // Single
    private float width; // Single
    /// <summary>
    /// Each tile is shifted right by i / gap units, so with gap 1 each tile overlaps its neighbour
    /// by one unit.
    /// </summary>
    private float gap = 1; // Fixed

    /// <summary>
    /// Extra distance past the right edge before a tile wraps; it is zero except in the chase and
    /// deer combats, where it is half the screen width.
    /// </summary>
    private float offset;

    #region Stupid Destroy
    void OnDestroy()
    {
        spritePrefab = null;
        spritePrefabs = null;
    }
    #endregion

    public virtual void Start()
    {
		if(Stats.CurrentCombat == "ChaseTemplate" || Stats.CurrentCombat == "DeerTemplate")
			offset = GameManager.ScreenWorldSize.x / 2f;		
		
		width = spritePrefab.GetComponent<PackedSprite>().width;
		
		// Enough tiles to span the screen plus one spare, e.g. a 1024-wide screen with 300-wide
		// tiles gives ceil(3.41) + 1 = 5.
		listSize = Mathf.CeilToInt(GameManager.ScreenWorldSize.x / width) + 1;
		
		Vector3 pos = spritePrefab.transform.localPosition;
		
		spritePrefabs = new List<GameObject>();
		
		GameObject temp;
		for (int i = 0; i < listSize; ++i)
		{
			// Tile 0's right edge sits at x = half the screen width, and each later tile sits
			// width - 1 further left; z + 5 places the tiles behind the prefab's depth.
			temp = (GameObject)Instantiate(spritePrefab,
			                               new Vector3(GameManager.ScreenWorldSize.x / 2 - width / 2 - width * i + i / gap,
			                                           pos.y, pos.z + 5),
			                               Quaternion.identity);
			temp.transform.parent = this.transform;
			
			if (temp.GetComponent<PackedSprite>().animations.Length > 0)
			{
				temp.GetComponent<PackedSprite>().PlayAnim(0);
			}
			
			spritePrefabs.Add(temp);
		}
    }

    public virtual void Update()
    {
        bool bMove = false;
        if (bAutoScroll)
        {
            bMove = true;
        }
        else if (GPS.Instance != null && GPS.Instance.Move)
        {
            bMove = true;
        }

        if (bMove)
        {
            foreach (GameObject obj in spritePrefabs)
            {
                if (bAutoScroll)
                {
                    obj.transform.localPosition += new Vector3(speed * Time.deltaTime, 0, 0);
                }
                else
                {
                    obj.transform.localPosition += new Vector3(speed * GPS.Instance.GetSpeedModifier() * Time.deltaTime, 0, 0);
                }

                // When a tile's left edge passes the right edge plus offset, it jumps left by
                // listSize * width - listSize / gap, the strip's length with overlaps, e.g. 5 *
                // 300 - 5 = 1495.
                if (obj.transform.localPosition.x - width / 2 > GameManager.ScreenWorldSize.x / 2 + offset)
                {
                    Vector3 pos = obj.transform.localPosition;
                    obj.transform.localPosition = new Vector3(pos.x - listSize * width + listSize / gap, pos.y, pos.z);
                }
            }
        }
    }
}
