/*
 * Rescues a stalled car. While the car touches something other than a location or load zone and
 * its squared speed stays under 3, time accumulates. After 2 seconds the car is set upright and
 * lifted 80 units, a fail sound plays, and FlipEvent injures a member.
 */
using UnityEngine;

public class upsideDown : MonoBehaviour
{
	public bool bOnFloor;
	public float flipped;
	public Rigidbody rb;

	public AudioSource audioSource;
	public AudioClip failSound;

	void FixedUpdate()
	{
		if(bOnFloor)
		{
			if(rb.velocity.sqrMagnitude < 3f)
			{
				flipped += Time.deltaTime;
			}
			else
				flipped = 0;
		}
		else
			flipped = 0;

		if(flipped >= 2f)
		{
			rb.transform.rotation = Quaternion.identity;
			rb.transform.position = new Vector3(rb.transform.position.x, rb.transform.position.y + 80f, rb.transform.position.z);
			flipped = 0;
			audioSource.PlayOneShot(failSound);
			FuckStats.Instance.FlipEvent();
		}

		// Cleared every physics step, so only contacts reported by OnTriggerStay since the last
		// step count as being on the floor.
		bOnFloor = false;
	}

	void OnTriggerStay(Collider other)
	{
		if(!other.GetComponent<FuckLocation>() &&
		   !other.GetComponent<FuckLoadZone>())
		{
			bOnFloor = true;
		}
	}
}
