/*
 * Plays one of two clips on one shared AudioSource. Each call swaps the clip, so the latest sound
 * is the one playing.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public static SoundManager Instance;

	public AudioSource audioSource;
	public AudioClip wooshClip;
	public AudioClip woodPlaceClip;

	void Awake()
	{
		Instance = this;
	}

	public void PlaywooshMusic()
	{
		audioSource.clip = wooshClip;
		audioSource.Play();
	}
	public void PlaywoodPlaceMusic()
	{
		audioSource.clip = woodPlaceClip;
		audioSource.Play();
	}
}
