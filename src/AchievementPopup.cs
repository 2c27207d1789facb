/*
 * Shows one achievement banner and then removes it. Init fills in the name, spawns the
 * achievement's icon as a child and enables motion, so Update does nothing until Init has been
 * called. Update runs three timed phases: slide out, hold, then slide back. It then calls
 * Achievements.TriggerNextPopup before destroying itself, and that call is what moves the popup
 * queue forward.
 */
using UnityEngine;

public class AchievementPopup : MonoBehaviour
{
	public GameObject chevySprites;

	public SpriteText achievementName;

	public GameObject frame;

	public AudioClip sound;

	private Vector3 startPosition;

	public Vector3 endPosition;

	private bool bInitialized;

	private float scrollOutTime = 0.5f;

	private float displayTime = 3f;

	private float scrollInTime = 0.5f;

	private void OnDestroy()
	{
		chevySprites = null;
		achievementName = null;
		frame = null;
		sound = null;
	}

	private void Awake()
	{
		DontDestroyOnLoad(gameObject);
		startPosition = transform.position;
		AudioManager.Instance.PlaySoundEffect(sound);
	}

	public void Init(Chevy chevy)
	{
		achievementName.Text = chevy.achievementName;
		// The icon is spawned at the frame's position, one unit further along z.
		Vector3 spritePosition = new Vector3(frame.transform.position.x, frame.transform.position.y, frame.transform.position.z + 1f);
		GameObject sprites = (GameObject)Instantiate(chevySprites, spritePosition, Quaternion.identity);
		sprites.GetComponent<PackedSprite>().PlayAnim(0);
		sprites.GetComponent<PackedSprite>().SetCurFrame(chevy.frame);
		sprites.transform.parent = gameObject.transform;
		bInitialized = true;
	}

	private void Update()
	{
		if (bInitialized)
		{
			if (scrollOutTime > 0f)
			{
				// Over the 0.5 s phase, the per-frame steps add up to about (startPosition -
				// endPosition) * 2 * 0.5, which is one full start-to-end distance.
				transform.position -= (startPosition - endPosition) * Time.deltaTime * 2f;
				scrollOutTime -= Time.deltaTime;
			}
			else if (displayTime > 0f)
			{
				// Snaps exactly to endPosition, which removes the drift left by uneven frame
				// times.
				transform.position = endPosition;
				displayTime -= Time.deltaTime;
			}
			else if (scrollInTime > 0f)
			{
				transform.position += (startPosition - endPosition) * Time.deltaTime * 2f;
				scrollInTime -= Time.deltaTime;
			}
			else
			{
				Achievements.Instance.TriggerNextPopup();
				Destroy(gameObject);
			}
		}
	}
}
