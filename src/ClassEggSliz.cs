/*
 * Egg splat effect. At start it plays two squelch clips and a crack, each on its own AudioSource.
 * It destroys its object when stopAnimationAndDestroy is called.
 */
using UnityEngine;

public class ClassEggSliz : MonoBehaviour {

	public AudioClip[] arrSliz;
	public AudioClip tresk;
	public AudioSource forTresk;

	public AudioSource forSliz1;
	public AudioSource forSliz2;

	// Use this for initialization
	void Start () {

		// The int overload of Random.Range excludes its max, so Range(1, 2) returns only 1 and
		// this plays arrSliz[1]. The array needs at least two clips.
		Sound.Play(forSliz1, arrSliz[Random.Range(1, 2)], 0.5f, false, false, true);
		Sound.Play(forSliz2, arrSliz[0], 0.6f, false, false, true);
		Sound.Play(forTresk, tresk, 0.3f, false, false, true);
	}

	// Update is called once per frame
	void Update () {

	}

	public void stopAnimationAndDestroy () {
		DestroyObject(gameObject);
	}
		
}
