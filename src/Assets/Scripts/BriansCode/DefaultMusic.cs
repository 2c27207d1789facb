/*
 * Starts the scene music through AudioManager outside the tutorial. It picks a random entry of
 * musicTracks when that array has any, else the single musicTrack if one is set.
 */
using UnityEngine;

public class DefaultMusic : MonoBehaviour {
	
	public AudioClip musicTrack;
	public AudioClip[] musicTracks;
	public bool bImmediate;
	
	private void OnDestroy() {
		musicTrack = null;
		musicTracks = null;
	}
	
	// Use this for initialization
	void Start () {
		if(!Stats.bTutorial && AudioManager.Instance != null) {
			if(musicTracks.Length > 0) {
				AudioManager.Instance.PlayMusic(musicTracks[Random.Range(0, musicTracks.Length)], bImmediate);
			} else if(musicTrack != null) {
				AudioManager.Instance.PlayMusic(musicTrack, bImmediate);
			}
		}
	}
}
