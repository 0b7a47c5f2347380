/*
 * Plays clips one-shot through the serialized AudioSource of the SoundManager singleton and
 * ignores null clips.
 */
using UnityEngine;

public class SoundManager : SingletonMonoBehaviour <SoundManager> {

	[SerializeField] AudioSource _audioSource;

	public static void Play(AudioClip clip) {
        if (clip != null) {
		    SoundManager.Instance._audioSource.PlayOneShot(clip);
        }
	}
}
