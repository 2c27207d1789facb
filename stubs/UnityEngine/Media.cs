// Stand-in for the Unity engine (UnityEngine): Camera, AudioSource, AudioClip and Texture2D; they hold their values and draw or play nothing.
using System;

namespace UnityEngine
{
	// Orthographic, one world unit per screen pixel, centred on the camera's position.
	public class Camera : Behaviour
	{
		public Color backgroundColor = Color.black;

		public static Camera main
		{
			get
			{
				foreach (Component c in EngineHost.SceneComponents())
				{
					Camera camera = c as Camera;
					if (!(camera is null) && camera.enabledFlag && camera.owner.tag == "MainCamera" && EngineHost.Alive(camera))
					{
						return camera;
					}
				}
				return null;
			}
		}

		public static Camera mainCamera
		{
			get { return main; }
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 at = transform.position;
			return new Vector3(position.x - Screen.width / 2f + at.x, position.y - Screen.height / 2f + at.y, position.z);
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		[NonSerialized] bool playing;

		public bool isPlaying
		{
			get { return playing; }
		}

		public void Play()
		{
			playing = !(clip is null);
		}

		public void Stop()
		{
			playing = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
		}
	}

	public sealed class AudioClip : Object
	{
	}

	public sealed class Texture2D : Object
	{
	}
}
