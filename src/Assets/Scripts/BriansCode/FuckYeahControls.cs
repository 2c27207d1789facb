/*
 * Drives a physics car from the keyboard or on-screen buttons. CarControls applies force and
 * torque in FixedUpdate, caps velocity, plays crash and engine sounds, and keeps the main camera
 * on the car's x. Its ground flag is copied from a FloorDetect each LateUpdate. ControlButtons
 * forwards button presses to the car's CarControls.
 */
using System;
using UnityEngine;

public class CarControls : MonoBehaviour {
	
	private static CarControls instance;
	
	public float moveForce;
	public float torque;
	public float maxVelocity;
	public Vector3 velocity;
	
	public AudioClip driveSound;
	public AudioClip crashSound;
	public AudioSource audioSource;
	public AudioSource soundSource;
	public FloorDetect floorDetect;
	
	public bool bOnFloor;
	
	private float speedRatio;
	
	private bool leftPressed, rightPressed;

	public static CarControls Instance {
		get { return instance; }
	}
	
	private void Awake() {
		instance = this;

		audioSource.clip = driveSound;
		audioSource.Play();
		audioSource.volume = 0.2f;
	}

	private void FixedUpdate() {
		Camera.main.transform.position = new Vector3(transform.position.x, Camera.main.transform.position.y, Camera.main.transform.position.z);

		// A button press lasts one physics step, because the flag is cleared when used, and left
		// wins if both are held. On the ground the car is pushed and tilted; in the air the torque
		// is reversed and four times stronger.
		if(Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow) || leftPressed) {
			leftPressed = false;
			if(bOnFloor) {
				rigidbody.AddRelativeForce(Vector3.left * moveForce);
			}
			if(bOnFloor) {
				rigidbody.AddRelativeTorque(new Vector3(0, 0, -torque*10));
			} else {
				rigidbody.AddRelativeTorque(new Vector3(0, 0, torque*40));
			}
		} else if(Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow) || rightPressed) {
			rightPressed = false;
			if(bOnFloor) {
				rigidbody.AddRelativeForce(Vector3.right * moveForce);
			}

			if(bOnFloor) {
				rigidbody.AddRelativeTorque(new Vector3(0, 0, torque*10));
			} else {
				rigidbody.AddRelativeTorque(new Vector3(0, 0, -torque*40));
			}
		}
		
		// x is clamped both ways, y is only capped upward, and z motion is removed.
		rigidbody.velocity = new Vector3(Mathf.Clamp(rigidbody.velocity.x, -maxVelocity, maxVelocity), Mathf.Min(maxVelocity, rigidbody.velocity.y), 0.0f);
		
		float velocityChange = Vector3.Distance(velocity, rigidbody.velocity);
		// Crash volume scales with the velocity jump between steps, so a jump of 60 gives
		// 60/80*0.5 = 0.375.
		if(velocityChange > 40.0f) {
			soundSource.volume = velocityChange/80.0f*0.5f;
			soundSource.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
			soundSource.PlayOneShot(crashSound);
		}
		
		velocity = rigidbody.velocity;
		speedRatio = rigidbody.velocity.x/maxVelocity;
			
		float lerpVal = 0.1f;
		
		if(bOnFloor) {
			// Each step moves 10% toward a target volume of 0.1–0.5 and pitch of 0.5–1.5, set by
			// |speedRatio|, which the clamp keeps at most 1.
			audioSource.volume = Mathf.Lerp(audioSource.volume, Mathf.Abs(speedRatio)*0.4f + 0.1f, lerpVal);
			audioSource.pitch = Mathf.Lerp(audioSource.pitch, Mathf.Abs(speedRatio)*1.0f + 0.5f, lerpVal);
			GetComponent<PackedSprite>().SetFramerate(Mathf.Abs(speedRatio)*10.0f);
		} else {
			audioSource.volume = Mathf.Lerp(audioSource.volume, 0.1f, lerpVal);
			audioSource.pitch = Mathf.Lerp(audioSource.pitch, 0.5f, lerpVal);
			GetComponent<PackedSprite>().SetFramerate(0.0f);
		}
	}

	private void LateUpdate() {
		// FloorDetect clears its flag in FixedUpdate, and the trigger callbacks after physics set
		// it again, so by LateUpdate it reflects this step's contacts.
		bOnFloor = floorDetect.bOnFloor;
	}

	private void Update() {
		if(Debug.isDebugBuild && Input.GetKeyDown(KeyCode.Alpha0)) {
			transform.position = new Vector3(-19500.0f, transform.position.y, transform.position.z);
			FuckStats.Instance.LoadZone(19);
		}
	}

	public void PressLeft() {
		leftPressed = true;
	}

	public void PressRight() {
		rightPressed = true;
	}
}

public class ControlButtons : MonoBehaviour {

	public GameObject car;
	
	private CarControls carControls;
	
	// Use this for initialization
	void Start () {
		carControls = car.GetComponent<CarControls>();
	}

	public void PressLeft() {
		carControls.PressLeft();
	}

	public void PressRight() {
		carControls.PressRight();
	}
}
