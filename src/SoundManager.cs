using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundManager : Singleton<SoundManager>
{
	public AudioClip buttonSound;
	public AudioClip buttonClickSound;
	public AudioClip levelCompleteSound;
	public AudioClip beepSound;

	public void PlayButtonSound()
	{
		GetComponent<AudioSource>().PlayOneShot(buttonSound);
	}

	public void PlayButtonClickSound()
	{
		GetComponent<AudioSource>().PlayOneShot(buttonClickSound);
	}

	public void PlayLevelCompleteSound()
	{
		GetComponent<AudioSource>().PlayOneShot(levelCompleteSound);
	}

	public void PlayBeepSound()
	{
		GetComponent<AudioSource>().PlayOneShot(beepSound);
	}
}
