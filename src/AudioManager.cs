/*
 * Keeps one AudioManager across scene loads and destroys later duplicates. It plays clips from
 * Resources/audio by cloning the audioSource template. One looping background source is made on
 * first use of PlayBg. Each one-shot sound gets its own clone, destroyed one second after its clip
 * length.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
	public AudioSource audioSource;
	public static AudioManager instance;

	void Awake ()
	{
		if (instance) {
			DestroyImmediate (gameObject);
		} else {
			instance = this;
			DontDestroyOnLoad (gameObject);
		}
	}

	AudioSource bg;

	public void PlayBg (bool play)
	{
		if (bg == null) {
			bg = Instantiate (audioSource);
			bg.clip = Resources.Load<AudioClip> ("audio/bg");
			bg.loop = true;
			bg.volume = 0.3f;
		}
		if (play)
			bg.Play ();
		else
			bg.Stop ();
	}

	public void Play (string audioName, bool loop = false)
	{

		AudioClip audioClip = Resources.Load<AudioClip> ("audio/" + audioName);

		if (audioClip == null)
			return;

		AudioSource audioSource = Instantiate (this.audioSource, transform);
		audioSource.clip = audioClip;
		audioSource.Play ();
		audioSource.loop = loop;
		Destroy (audioSource.gameObject, audioSource.clip.length + 1);
	}
	
	public void PlayBtnClick(){
		Play ("SoundFXs/StartButtonClick");
	}
}
