using UnityEngine;

/// <summary>
/// Plays the game's clips through the AudioSource beside it, while sounds are enabled.
/// </summary>
public class AudioScript : MonoBehaviour {
	public AudioClip[] audioClips;

	public void playMusic(int index)
	{
		if(StaticVariables.soundsEnabled)
		{
			AudioSource source=GetComponent<AudioSource>();
			source.clip=audioClips[index];
			source.Play();
		}
	}
}
