/*
 * Singleton that owns the music, effects and click AudioSources and drives the options panel.
 * PlayMusic either switches tracks at once or starts a FadeMusic coroutine. The shared bFading
 * flag lets an immediate play cancel a running fade and its track switch. While the panel is
 * active, FixedUpdate copies the slider values into the sources, Done saves them through Stats,
 * and the toggles flip Stats flags and their labels.
 */
using System.Collections;
using UnityEngine;

public class AudioManager : AudioManagerInterface
{
	private static AudioManager _instance;

	public GameObject VolumeControl;

	public AudioSource music;

	public AudioSource sfx;

	public AudioSource click;

	public UISlider musicSlider;

	public UISlider sfxSlider;

	public UISlider clickSlider;

	private bool bFading;

	public SpriteText twitterText;

	public SpriteText swarmText;

	public GameObject swarmObj;

	public SpriteText controlText;

	public GameObject controlObj;

	public float musicVolume = 1f;

	public static AudioManager Instance
	{
		get
		{
			return _instance;
		}
	}

	private void OnDestroy()
	{
		_instance = null;
		VolumeControl = null;
		sfx = null;
		click = null;
		twitterText = null;
		musicSlider = null;
		sfxSlider = null;
		clickSlider = null;
		swarmText = null;
		swarmObj = null;
		controlText = null;
		controlObj = null;
	}

	private void Awake()
	{
		_instance = this;
		// Also registers as the base-class instance, so calls made through AudioManagerInterface
		// reach this object.
		AudioManagerInterface._BaseInst = this;
		Stats.LoadVolume();
		// The panel starts hidden, which also stops FixedUpdate from pulling slider values until
		// OpenVolumeControls.
		VolumeControl.SetActiveRecursively(false);
	}

	public void PlayMusic(AudioClip track)
	{
		PlayMusic(track, false);
	}

	public void PlayMusic(AudioClip track, bool bImmediate)
	{
		// Nothing happens if the same track is already playing at the target volume.
		if (music.clip != track || music.volume != musicVolume)
		{
			// A fade is only used when something is audibly playing; otherwise the new track
			// starts at once.
			if (music.clip == null || music.volume == 0f || !music.isPlaying || bImmediate)
			{
				PlayMusicImmediate(track);
			}
			else
			{
				FadeOutMusic(track, 1f);
			}
		}
	}

	public void StopMusic()
	{
		FadeOutMusic(1f);
	}

	public void PlayMusicImmediate(AudioClip track)
	{
		music.volume = musicVolume;
		// Clearing bFading ends any running FadeMusic loop and skips its post-fade switch.
		bFading = false;
		// The same clip is not restarted, only its volume is restored.
		if (music.clip != track)
		{
			music.clip = track;
			music.Play();
		}
	}

	public void StopMusicImmediate()
	{
		music.Stop();
		music.clip = null;
	}

	public void FadeOutMusic(float fadeTime)
	{
		StartCoroutine(FadeMusic(null, fadeTime));
	}

	public void FadeOutMusic(AudioClip nextTrack, float fadeTime)
	{
		StartCoroutine(FadeMusic(nextTrack, fadeTime));
	}

	private IEnumerator FadeMusic(AudioClip nextTrack, float fadeTime)
	{
		bFading = true;
		// Lerp with dt / fadeTime scales the volume by roughly (1 - dt / fadeTime) each frame and
		// never reaches 0, so the loop stops at 0.1. From 1.0 with fadeTime 1 at 60 fps, this
		// takes about 137 frames (≈2.3 s).
		while (music.volume > 0.1f && bFading)
		{
			music.volume = Mathf.Lerp(music.volume, 0f, Time.deltaTime / fadeTime);
			yield return 0;
		}
		// Skipped when another call cleared bFading mid-fade, so the later request wins.
		if (bFading)
		{
			if (nextTrack != null)
			{
				music.volume = musicVolume;
				music.clip = nextTrack;
				music.Play();
			}
			else
			{
				music.Stop();
				music.clip = null;
				// Restores the volume after stopping so the next track is not silent.
				music.volume = musicVolume;
			}
		}
		bFading = false;
	}

	public void PlaySoundEffect(AudioClip clip)
	{
		sfx.PlayOneShot(clip);
	}

	public override void PlayClick(AudioClip clip)
	{
		click.PlayOneShot(clip);
	}

	public void OpenVolumeControls()
	{
		VolumeControl.SetActiveRecursively(true);
		// Sliders are loaded from the current volumes first, because FixedUpdate starts writing
		// slider values back into the sources as soon as the panel is active.
		musicSlider.Value = musicVolume;
		sfxSlider.Value = sfx.volume;
		clickSlider.Value = click.volume;
		Debug.Log("Volume " + musicVolume + " " + sfx.volume + " " + click.volume);
		Debug.Log("Value " + musicSlider.Value + " " + sfxSlider.Value + " " + clickSlider.Value);
		if (Stats.Twitter)
		{
			twitterText.Text = "Enabled";
		}
		else
		{
			twitterText.Text = "Disabled";
		}
		swarmObj.SetActiveRecursively(false);
		if (Stats.MouseOnly)
		{
			controlText.Text = "Mouse Only";
		}
		else
		{
			controlText.Text = "Mouse + Keyboard";
		}
	}

	private void FixedUpdate()
	{
		if (VolumeControl.active)
		{
			// Also updates musicVolume, so later PlayMusic calls and fades restore the value
			// chosen here.
			music.volume = musicVolume = musicSlider.Value;
			sfx.volume = sfxSlider.Value;
			click.volume = clickSlider.Value;
		}
	}

	public void SetVolume(float inMusicVolume, float sfxVolume, float clickVolume)
	{
		music.volume = inMusicVolume;
		musicVolume = inMusicVolume;
		// Sets defaultValue as well as Value on each slider.
		musicSlider.defaultValue = inMusicVolume;
		musicSlider.Value = inMusicVolume;
		sfx.volume = sfxVolume;
		sfxSlider.defaultValue = sfxVolume;
		sfxSlider.Value = sfxVolume;
		click.volume = clickVolume;
		clickSlider.defaultValue = clickVolume;
		clickSlider.Value = clickVolume;
	}

	public void Done()
	{
		Stats.SaveVolume(music.volume, sfx.volume, click.volume);
		GameManager.CloseOptions();
	}

	public void ResetAllData()
	{
		GameManager.ResetAllData();
	}

	public void ToggleTwitter()
	{
		if (Stats.Twitter)
		{
			Stats.Twitter = false;
			twitterText.Text = "Disabled";
		}
		else
		{
			Stats.Twitter = true;
			twitterText.Text = "Enabled";
		}
		Stats.SaveTwitter();
	}

	public void ToggleSwarm()
	{
		// With no stored swarm setting, the first toggle enables it.
		if (!Stats.HasSwarm())
		{
			Stats.SaveSwarm(true);
			swarmText.Text = "Enabled";
		}
		else if (Stats.GetSwarm())
		{
			Stats.SaveSwarm(false);
			swarmText.Text = "Disabled";
		}
		else
		{
			Stats.SaveSwarm(true);
			swarmText.Text = "Enabled";
		}
	}

	public void ToggleControls()
	{
		if (Stats.MouseOnly)
		{
			Stats.MouseOnly = false;
			controlText.Text = "Mouse + Keyboard";
		}
		else
		{
			Stats.MouseOnly = true;
			controlText.Text = "Mouse Only";
		}
		Stats.SaveMouseOnly();
	}
}
