using UnityEngine;

/// <summary>
/// Plays music and sound effects by AudioClipID. One copy lives through every scene: the first
/// sets instance and survives loads, and a later copy removes itself.
/// </summary>
public class SoundManagerScript : MonoBehaviour {
	public static SoundManagerScript instance;
	public AudioClipInfo[] audioClipInfoList;
	private AudioSource bgmSource;
	private AudioSource sfxSource;

	void Awake () {
		if (instance != null && instance != this) {
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
		bgmSource = gameObject.AddComponent<AudioSource>();
		bgmSource.loop = true;
		sfxSource = gameObject.AddComponent<AudioSource>();
	}

	private AudioClip FindClip(AudioClipID audioClipID) {
		for (int i = 0; i < audioClipInfoList.Length; i++) {
			if (audioClipInfoList[i].audioClipID == audioClipID) {
				return audioClipInfoList[i].audioClip;
			}
		}
		Debug.Log("No clip for " + audioClipID);
		return null;
	}

	// The music already playing goes on; another clip replaces it.
	public void PlayBGM(AudioClipID audioClipID) {
		AudioClip clip = FindClip(audioClipID);
		if (bgmSource.clip == clip && bgmSource.isPlaying) {
			return;
		}
		bgmSource.clip = clip;
		bgmSource.Play();
	}

	public void PlaySFX(AudioClipID audioClipID) {
		AudioClip clip = FindClip(audioClipID);
		if (clip != null) {
			sfxSource.PlayOneShot(clip);
		}
	}
}
