/*
 * Plain value struct grouping a position, a position delta and a touch phase.
 */
using UnityEngine;

public struct TouchItem
{
	public Vector2 position;
	public Vector2 deltaPosition;
	public TouchPhaseEnum phase;
}
