/*
 * Crack animation that adds its own AudioSource in Start. Each time the animation is played, it
 * plays the crack clip at 0.3 volume.
 */
using UnityEngine;

public class ClassEggTresch : ClassBaseAnimation {

	public AudioClip tresk;

	private AudioSource forTresk;

	// Use this for initialization
	public override void Start () {
		base.Start();
		// Created here, so playAnimate relies on Start having run first.
		forTresk = gameObject.AddComponent<AudioSource>();
	}

	public override void playAnimate() {
		base.playAnimate ();
		Sound.Play(forTresk, tresk, 0.3f, false, false, true);
	}
}
