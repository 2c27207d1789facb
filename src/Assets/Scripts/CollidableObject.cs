using UnityEngine;

/// <summary>
/// Collidable object.
/// Contains methods for: Getting and setting the local position.
/// Getting the basic bounding size.
/// Checking if there is overlap between currently active collidable objects.
/// </summary>
public class CollidableObject : MonoBehaviour
{
	// Default size of the bounding box used during collision detection.
	public float BasicBoundingSize;

	public virtual Vector3 GetLocalPosition()
	{
		return transform.localPosition;
	}

	public virtual void SetLocalPosition( Vector3 NewPosition )
	{
		transform.localPosition = NewPosition;
	}
	
	// Used for basic collision testing, all objects are considered square for the basic test.
	public float GetBasicBoundingSize()
	{
		return transform.localScale.x * BasicBoundingSize;
	}
	
	public bool CheckBasicOverlap( Vector3 OtherPosition, float OtherBasicBoundingSize )
	{
		float BasicBoundingSize = GetBasicBoundingSize();
		
		Vector3 BoundingPositionDifference = transform.position - OtherPosition;
		if (Mathf.Abs(BoundingPositionDifference.x) > (BasicBoundingSize+OtherBasicBoundingSize) || Mathf.Abs(BoundingPositionDifference.y) > (BasicBoundingSize+OtherBasicBoundingSize))
		{
			return false;
		}
		
		return true;
	}
	
	// Basic fake z-depth algorithm used for 2.5D objects.
	public virtual Vector3 ComputeZDepthPosition( Vector3 OriginalPosition )
	{
		// The actual z position is scaled to the range (-1, 1), where the values are based on the screen width/height (this is a rough approximation).
		return new Vector3( OriginalPosition.x, OriginalPosition.y, ComputeZDepthFromY(OriginalPosition.y) );
	}
	
	public float ComputeZDepthFromY( float Y )
	{
		return (Y + GetComponent<Collider>().bounds.center.y) / (2.0f * LevelManager.GetScreenHeight());
	}
	
	public bool IsPositionOutsidePlayspace(Vector3 PositionToTest)
	{
		float FinalScreenHeight = LevelManager.GetScreenHeight();
		if (PositionToTest.x < 0.0f || PositionToTest.x > LevelManager.GetLevelWidth())
		{
			return true;
		}
		
		if (PositionToTest.y < -FinalScreenHeight || PositionToTest.y > FinalScreenHeight)
		{
			return true;
		}
		
		return false;
	}
	
	public virtual void Destroy(GameObject ObjectInst)
	{
		if (ObjectInst == gameObject)
		{
			LevelManager.RemoveCollidableObject(this);
		}
		
		GameObject.Destroy(ObjectInst);
	}
	
}
