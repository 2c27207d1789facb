/*
 * Shows one skull announcement: Awake plays the sound and records where the popup starts, and Init
 * sets the text and starts the motion. Update slides the popup toward endPosition, holds it there,
 * then slides it back. At the end it asks Achievements to show the next popup and destroys itself.
 * DontDestroyOnLoad keeps it alive through scene loads.
 */
using UnityEngine;

public class SkullPopup : MonoBehaviour 
{
    public AudioClip sound;
    public SpriteText descText;
    private Vector3 startPosition;
    public Vector3 endPosition;
    private bool bInitialized = false;
    private float scrollOutTime = 0.5f;
    private float displayTime = 3f;
    private float scrollInTime = 0.5f;


    void OnDestroy()
    {
        sound = null;
    }

    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        startPosition = transform.position;
        AudioManager.Instance.PlaySoundEffect(sound);
    }

    public void Init(string text)
    {
        descText.Text = text;
        bInitialized = true;
    }

    void Update()
    {
        if (bInitialized == true)
        {
            if (scrollOutTime > 0)
            {
                // Moving by twice the offset per second for 0.5 s covers the full distance from
                // start to end.
                transform.position -= (startPosition - endPosition) * Time.deltaTime * 2;
                scrollOutTime -= Time.deltaTime;
            }
            else if (displayTime > 0)  // display for 3 seconds
            {
                transform.position = endPosition;
                
                displayTime -= Time.deltaTime;
            }
            else if (scrollInTime > 0)
            {
                transform.position += (startPosition - endPosition) * Time.deltaTime * 2;
                scrollInTime -= Time.deltaTime;
            }
            else
            {
                // Hands control to the popup queue in Achievements, not SkullInfo.
                Achievements.Instance.TriggerNextPopup();
                Destroy(gameObject);
            }
        }
    }
}
