/*
 * Fanfare animation that adds an AudioSource in Start. playSound then plays the fanfare clip on it
 * at half volume.
 */
using UnityEngine;

public class ClassEggcellent : ClassBaseAnimation {

	public AudioClip soundFanfar;

	/// <summary>
	/// Hidden from the Inspector because it is created in Start, not assigned there.
	/// </summary>
	[HideInInspector]
	public AudioSource audioSours;

	// Use this for initialization
	public override void Start () {
		base.Start ();
		audioSours = gameObject.AddComponent<AudioSource>();
	}

	public void playSound() {
		Sound.Play(audioSours, soundFanfar, 0.5f, false, false, true);
	}
}
