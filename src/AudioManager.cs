using UnityEngine;

public class AudioManager : MonoBehaviour
{
	//creating a static variable
	public static AudioManager _instance;

	//music tracks and sound effects, set in the scene
	public AudioSource[] music, sounds;

	void Awake()
	{
		_instance = this;
	}

	//playing one music track alone, while the music key is 0 (on)
	public void PlayMusic(int indx)
	{
		StopAllMusic();
		if (GameData.GetMusicKey() == 0)
			music[indx].Play();
	}

	//playing a sound, while the sound key is 0 (on)
	public void PlaySound(int indx)
	{
		if (GameData.GetSoundKey() == 0)
			sounds[indx].Play();
	}

	public void StopAllMusic()
	{
		for (int i = 0; i < music.Length; i++)
			music[i].Stop();
	}
}
