using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClassNumLevel : MonoBehaviour
{
	private void Start()
	{
		if (ClassLevelController.NumLevel > 1)
		{
			// Runs the timed hide and also listens for a disaster being selected, so whichever
			// comes first starts the exit; level 1 never shows the number.
			base.StartCoroutine("waitBeforHideNumLevel");
			NotificationCenter.getI.addCallback(ClassBaseIconDisaster.DISASTER_SELECTED, new NotificationCenter.callback(this.startAlpha0));
		}
		else
		{
			base.gameObject.SetActive(false);
		}
	}

	private IEnumerator waitBeforHideNumLevel()
	{
		int t = 0;
		// t runs 1 to 149, so the coroutine waits 149 fixed updates.
		while (++t < 150)
		{
			yield return new WaitForFixedUpdate();
		}
		this.startAlpha0(null);
	}

	public void startAlpha0(Object sender = null)
	{
		// Unregisters first so a later notification cannot start the exit twice.
		NotificationCenter.getI.removeCallback(ClassBaseIconDisaster.DISASTER_SELECTED, new NotificationCenter.callback(this.startAlpha0));
		base.StopCoroutine("waitBeforHideNumLevel");
		Hashtable hashtable = new Hashtable();
		// Moves to 1.33 times the current y, e.g. 3 becomes 3.99; a y of 0 gives no movement.
		// Ignoring time scale keeps it moving while the game is paused.
		hashtable.Add("position", new Vector3(base.transform.position.x, base.transform.position.y * 1.33f, base.transform.position.z));
		hashtable.Add("time", 2f);
		hashtable.Add("looptype", iTween.LoopType.none);
		hashtable.Add("ignoretimescale", true);
		hashtable.Add("oncomplete", "stopedInCenter");
		iTween.MoveTo(base.gameObject, hashtable);
	}

	private void stopedInCenter()
	{
		UnityEngine.Object.DestroyObject(base.gameObject);
	}

	private void Update()
	{
	}

	private void OnDestroy()
	{
		NotificationCenter.getI.removeCallback(ClassBaseIconDisaster.DISASTER_SELECTED, new NotificationCenter.callback(this.startAlpha0));
		base.StopCoroutine("waitBeforHideNumLevel");
	}
}
