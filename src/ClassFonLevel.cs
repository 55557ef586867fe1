/*
 * Level background audio. After four physics steps, it starts a looping ambience for levels below
 * 29 and for levels 119 to 136. On levels below 29, it also plays a random animal clip at random
 * frame intervals. The first clip comes after 200 to 299 frames, later ones after 2000 to 3499.
 * FonLevel points to the latest instance and is cleared on destroy.
 */
using System.Collections;
using UnityEngine;

public class ClassFonLevel : MonoBehaviour
{
	public AudioClip soundFonJungly;

	public AudioClip[] arrSoundAnimal;

	[HideInInspector]
	public AudioSource audioSoursFonJungly;

	[HideInInspector]
	public AudioSource audioSoursFonSounds;

	private int pauseBeforSounds;

	private int timerBeforSounds;

	public static ClassFonLevel FonLevel;

	private void Start()
	{
		audioSoursFonSounds = base.gameObject.AddComponent<AudioSource>();
		audioSoursFonJungly = base.gameObject.AddComponent<AudioSource>();
		pauseBeforSounds = Random.Range(200, 300);
		timerBeforSounds = 0;
		FonLevel = this;
		StartCoroutine(waitPlayFonSound());
	}

	private IEnumerator waitPlayFonSound()
	{
		for (int t = 1; t < 5; t++)
		{
			yield return new WaitForFixedUpdate();
		}
		if (ClassLevelController.NumLevel < 29)
		{
			playFonSound();
		}
		if (ClassLevelController.NumLevel >= 119 && ClassLevelController.NumLevel < 137)
		{
			playFonSound();
		}
	}

	private void playFonSound()
	{
		// Loads the clip from Resources, replacing whatever the inspector assigned.
		soundFonJungly = Resources.Load("Sounds/Level/Фон/fonDjungl") as AudioClip;
		Sound.Play(audioSoursFonJungly, soundFonJungly, 0.2f, true, false, true);
	}

	private void Update()
	{
		// From level 29 on, no animal sounds are played.
		if (ClassLevelController.NumLevel >= 29)
		{
			return;
		}
		if (++timerBeforSounds > pauseBeforSounds)
		{
			timerBeforSounds = 0;
			pauseBeforSounds = Random.Range(2000, 3500);
			// The int overload of Random.Range excludes the upper bound, so any clip may be picked.
			Sound.Play(audioSoursFonSounds, arrSoundAnimal[Random.Range(0, arrSoundAnimal.Length)], 0.3f, false, true, true);
		}
	}

	private void OnDestroy()
	{
		FonLevel = null;
	}
}
