/*
 * Plays background music through one AudioSource on a lazily created object that survives scene
 * loads. The static methods all go through Instance, so any of them creates the player on first
 * use. The mute flag of ClassButMusic blocks PlayMusic and ResumeMusic.
 */
using System;
using UnityEngine;

public class ClassMusic : MonoBehaviour
{
	private static ClassMusic Instance
	{
		get
		{
			// AddComponent runs Awake at once, so audioSours exists before Instance returns.
			if (ClassMusic.Music == null)
			{
				ClassMusic.Music = new GameObject("ClassMusic").AddComponent<ClassMusic>();
			}
			return ClassMusic.Music;
		}
	}

	private void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(this);
		this.audioSours = base.gameObject.AddComponent<AudioSource>();
	}

	public static void PlayMusic(AudioClip clip, float volume = 1f, bool isLooping = true)
	{
		if (ClassButMusic.IsMuteMusic == 1)
		{
			return;
		}
		print("ClassMusic PlayMusic");
		// Passing the current clip again keeps its volume and loop setting and only restarts it if
		// stopped; a new clip stops the old one and takes the new settings.
		if (clip == ClassMusic.Instance.audioSours.clip)
		{
			if (!ClassMusic.Instance.audioSours.isPlaying)
			{
				ClassMusic.Instance.audioSours.Play();
			}
		}
		else
		{
			ClassMusic.Instance.audioSours.Stop();
			ClassMusic.Instance.audioSours.clip = clip;
			ClassMusic.Instance.audioSours.volume = volume;
			ClassMusic.Instance.audioSours.loop = isLooping;
			ClassMusic.Instance.audioSours.Play();
		}
	}

	public static void StopMusic()
	{
		if (ClassMusic.Instance.audioSours != null && ClassMusic.Instance.audioSours.clip != null)
		{
			ClassMusic.Instance.audioSours.Stop();
		}
	}

	public static void PauseMusic()
	{
		if (ClassMusic.Instance.audioSours != null && ClassMusic.Instance.audioSours.clip != null)
		{
			ClassMusic.Instance.audioSours.Pause();
		}
	}

	public static void ResumeMusic()
	{
		// Unlike Pause and Stop, resuming also checks the mute flag, so a paused track stays
		// silent while muted.
		if (ClassMusic.Instance.audioSours != null && ClassMusic.Instance.audioSours.clip != null && ClassButMusic.IsMuteMusic == 0)
		{
			ClassMusic.Instance.audioSours.Play();
		}
	}

	private AudioSource audioSours;

	private static ClassMusic Music;
}
