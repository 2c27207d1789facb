/*
 * Replaces the Zombie movement with a straight crawl toward MoveTarget. The movement step is
 * applied only on the frame where the sprite animation moves from frame 1 to frame 2, so the body
 * lurches once per animation cycle instead of sliding. Each horizontal step is a fixed 21 units,
 * while the vertical step uses WalkSpeed. Within a squared distance of 10 (about 3.2 units) it
 * stops moving.
 */
using UnityEngine;

public class HalfZombie : Zombie 
{
	/// <summary>
	/// Animation frame seen on the previous update, used to detect the frame 1 to 2 transition.
	/// </summary>
	int lastFrame;
	public override void UpdateBasePosition()
	{
		LocalPositionDump = GetLocalPosition();
		// Reset every update, so it stays zero on frames where no step is taken.
		LastFrameMovementSqMagnitude = 0f;
	
		//should just walk directly to the target and then attack once its there
		Vector3 moveDir = MoveTarget - GetLocalPosition();
		moveDir.z = 0f;
		
		if (moveDir.sqrMagnitude > 1f && bCanLeaveCollision)
		{
			bInCollision = false;
		}
			
		if (moveDir.sqrMagnitude > 10f)
		{
			moveDir.Normalize();
			Vector3 moveVec = new Vector3(moveDir.x * 21f, moveDir.y * WalkSpeed, 0f);
	
			Vector3 localStartPos = GetLocalPosition();
	
			Vector3 localEndPos = new Vector3(localStartPos.x + moveVec.x, localStartPos.y + moveVec.y, 0f);
			localEndPos = ComputeZDepthPosition(localEndPos);
	
			LastFrameMovement = localEndPos - localStartPos;
			LastFrameMovementSqMagnitude = (localEndPos - localStartPos).sqrMagnitude;
			
			
			
			
			if(this.GetComponent<PackedSprite>().IsAnimating())
			{
				if(lastFrame == 1 && this.GetComponent<PackedSprite>().GetCurAnim().GetCurPosition() == 2)
				{
					SetLocalPosition(localEndPos);
				}
				
				lastFrame = this.GetComponent<PackedSprite>().GetCurAnim().GetCurPosition();
			}
		}
	}

	/// <summary>
	/// Keeps the sprite facing the target, and restarts the animation if it has stopped, because
	/// movement depends on the animation advancing.
	/// </summary>
	public override void UpdateBaseAnimation()
	{
		ExposedTransformPosition = GetLocalPosition();
	
		Vector3 moveDir = MoveTarget - GetLocalPosition();
	
		UpdateFacing(moveDir);
		
		if (!this.GetComponent<PackedSprite>().IsAnimating())
			this.GetComponent<PackedSprite>().UnpauseAnim();
	}
}
