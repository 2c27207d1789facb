/*
 * At Start, and only when GameManager.AutoReposition is set, measures the object's world width and
 * rescales its x position to the current screen width.
 */
using UnityEngine;

public class AutoResposition : MonoBehaviour
{
	public bool onEdge;

	private void Start()
	{
		if (!GameManager.AutoReposition)
		{
			return;
		}
		float width = 0f;
		if (GetComponent<SpriteRoot>() != null)
		{
			width = GetComponent<SpriteRoot>().width * transform.localScale.x;
		}
		else if (GetComponent<SpriteText>() != null)
		{
			float minX = 0f;
			float maxX = 0f;
			Vector3[] vertices = GetComponent<SpriteText>().GetVertices();
			if (vertices.Length > 0)
			{
				// Seeding min and max from the first vertex keeps the range correct for text lying
				// entirely on one side of zero. An empty vertex array leaves the width at 0.
				minX = maxX = vertices[0].x;
			}
			foreach (Vector3 vector in vertices)
			{
				if (vector.x < minX)
				{
					minX = vector.x;
				}
				if (vector.x > maxX)
				{
					maxX = vector.x;
				}
			}
			width = maxX - minX;
		}
		else
		{
			Debug.Log("I can't reposition this because I am too dumb");
		}
		float posX = transform.position.x;
		float screenWidth = GameManager.ScreenWorldSize.x;
		if (onEdge)
		{
			if (posX >= 0f)
			{
				// Scales the outer edge rather than the centre. For example, with posX 400, width
				// 100 and screenWidth 1200: (450 / 512) * 600 - 50 ≈ 477.3.
				transform.position = new Vector3((posX + width / 2f) / 512f * (screenWidth / 2f) - width / 2f, transform.position.y, transform.position.z);
			}
			else
			{
				transform.position = new Vector3((posX - width / 2f) / 512f * (screenWidth / 2f) + width / 2f, transform.position.y, transform.position.z);
			}
		}
		else
		{
			// Centred objects only have their x multiplied by GameManager.WidthScale.
			transform.position = new Vector3(posX * GameManager.WidthScale, transform.position.y, transform.position.z);
		}
	}
}
