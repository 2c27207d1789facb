/*
 * Pushes a zombie toward the car along x while the car is within 80 units. Otherwise it either
 * despawns the zombie through FuckSpawner once it is more than 150 units away on one side, or
 * stops its animation. Which side counts is set by the spawner's bReverse, copied each time the
 * zombie is enabled.
 */
using UnityEngine;

public class FuckZombie : MonoBehaviour
{
	public float moveForce;
	public float torque;
	public float maxVelocity;

	public Vector3 velocity;

	PackedSprite sprite;

	bool bReverse;

	void Awake()
	{
		sprite = GetComponent<PackedSprite>();
	}

	void OnEnable()
	{
		// Read on enable, so the zombie keeps the direction in effect when it was last enabled.
		bReverse = FuckSpawner.Instance.bReverse;
	}

	public void FixedUpdate()
	{
		if(Vector3.Distance(CarControls.Instance.transform.position, transform.position) < 80f)
		{
			sprite.DoAnim(0);

			if(CarControls.Instance.transform.position.x > transform.position.x)
			{
				rigidbody.AddRelativeForce(Vector3.right * moveForce);
				// An x scale of -1 mirrors the sprite to face left.
				transform.localScale = new Vector3(1f, 1f, 1f);
			}
			else
			{
				rigidbody.AddRelativeForce(Vector3.left * moveForce);
				transform.localScale = new Vector3(-1f, 1f, 1f);
			}

			// Torque against the rotation's z component pushes the zombie back toward upright.
			rigidbody.AddRelativeTorque(new Vector3(0, 0, -torque * transform.rotation.z));


			// Clamps x to ±maxVelocity, caps only upward y so falls are unlimited, and zeroes z to
			// keep it in the plane.
			rigidbody.velocity = new Vector3(Mathf.Clamp(rigidbody.velocity.x, -maxVelocity, maxVelocity), Mathf.Min(maxVelocity, rigidbody.velocity.y), 0);
		}
		else if((!bReverse && (CarControls.Instance.transform.position.x < transform.position.x && transform.position.x - CarControls.Instance.transform.position.x > 150f)) ||
		        (bReverse && (CarControls.Instance.transform.position.x > transform.position.x && transform.position.x - CarControls.Instance.transform.position.x < -150f)))
		{
			// Without reverse this fires when the zombie is over 150 units on the +x side of the
			// car; with reverse, over 150 units on the -x side.
			FuckSpawner.Instance.ZombieDead(this);
		}
		else
			sprite.StopAnim();
	}
}
