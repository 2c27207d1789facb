using UnityEngine;

// the part of AudioManager the GUI controls know: they play their click through _BaseInst
public abstract class AudioManagerInterface : MonoBehaviour
{
	public static AudioManagerInterface _BaseInst;

	public abstract void PlayClick(AudioClip clip);
}
