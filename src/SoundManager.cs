using UnityEngine;

/// <summary>
/// The scene's audio. The sources and clips are set in the scene; soundClips holds one clip for
/// each GameManager.SoundState, in its order.
/// </summary>
public class SoundManager : SingeltonBase<SoundManager>
{
	public AudioSource BackgroundSoundSource;
	public AudioSource effectsSource;
	public AudioSource runSoundSource;
	public AudioClip[] soundClips;
	public AudioClip[] playerClips;

	public void playSound(GameManager.SoundState sound)
	{
		effectsSource.clip = soundClips[(int)sound];
		effectsSource.Play();
	}

	public void playPlayerSound(int index)
	{
		runSoundSource.clip = playerClips[index];
		runSoundSource.Play();
	}

	public void stopRunSound()
	{
		runSoundSource.Stop();
	}

	public void MuteSound()
	{
		effectsSource.mute = true;
		runSoundSource.mute = true;
	}

	public void UnMuteSound()
	{
		effectsSource.mute = false;
		runSoundSource.mute = false;
	}

	public void MuteMusic()
	{
		BackgroundSoundSource.mute = true;
	}

	public void UnMuteMusic()
	{
		BackgroundSoundSource.mute = false;
	}
}
