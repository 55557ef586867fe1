/*
 * Plays the story music half a second after start. On the first mouse press it waits nine fixed
 * steps, then calls ClassBasePartStory.CreateFinish unless ClassButStoryNext.IsBtnPress is set.
 * The static IsFinish flag blocks repeat presses and is cleared on destroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClassStory : MonoBehaviour
{
	public AudioClip soundMus;
	public static bool IsFinish;
	private int countWait;

	void Start ()
	{
		Invoke("waitStart", 0.5f);

	}

	void Update ()
	{


		if (!IsFinish) {	
			if (Input.GetMouseButton (0)) {

				IsFinish = true;
				StartCoroutine(waitABit());

            }
		}
	}

	IEnumerator waitABit(){
		while (++countWait < 10) {
			yield return new WaitForFixedUpdate ();
		}
		if (!ClassButStoryNext.IsBtnPress) {
			print ("ClassStory 1");
			print ("ClassStory 2");
			ClassBasePartStory.CreateFinish ();
			print ("ClassStory 3");
		}
	}

	void waitStart ()
	{
		ClassMusic.PlayMusic (soundMus, 1f, false);
	}

	void OnDestroy ()
	{
		IsFinish = false;
	}
		
}
