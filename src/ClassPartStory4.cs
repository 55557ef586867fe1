/*
 * Story part that zooms in instead of sliding. Awake sets the start scale to 10,
 * getPointOutOfScreen returns the current position so nothing travels, and startTween scales to 1
 * with easeInCubic while a coroutine fades alpha up from 0. createFinish cuts both short and shows
 * the final state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ClassPartStory4 : ClassBasePartStory
{
	public override void Start()
	{
		base.Start();
		this.easeType = iTween.EaseType.easeInCubic;
		this.cr = base.GetComponent<CanvasRenderer>();
		this.cr.SetAlpha(0f);
	}

	public override void Awake()
	{
		this.startScale = new Vector3(10f, 10f, 1f);
	}

	public override Vector3 getPointOutOfScreen()
	{
		return new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z);
	}

	public override void startTween()
	{
		if (ClassStory.IsFinish)
		{
			return;
		}
		Hashtable hashtable = new Hashtable();
		hashtable.Add("x", 1);
		hashtable.Add("y", 1);
		hashtable.Add("time", this.timeGo);
		hashtable.Add("looptype", iTween.LoopType.none);
		hashtable.Add("ignoretimescale", true);
		hashtable.Add("easetype", this.easeType);
		hashtable.Add("oncomplete", "stopedInHome");
		iTween.ScaleTo(base.gameObject, hashtable);
		// The handle is kept so createFinish can stop the fade.
		this.alphaCoroutine = base.StartCoroutine(this.setAlphaFrom0To1());
	}

	public override void createFinish()
	{
		print("ClassPartStory4 createFinish");
		base.createFinish();
		if (this.alphaCoroutine != null)
		{
			base.StopCoroutine(this.alphaCoroutine);
		}
		base.transform.localScale = new Vector3(1f, 1f, 1f);
		this.cr.SetAlpha(1f);
	}

	private IEnumerator setAlphaFrom0To1()
	{
		float i = 0f;
		// Steps of 0.007 with a 0.01 s wait take about 143 steps, so the fade lasts at least 1.43
		// s.
		while (i <= 1f)
		{
			this.cr.SetAlpha(i);
			yield return new WaitForSeconds(0.01f);
			i += 0.007f;
		}
	}

	private CanvasRenderer cr;

	private Coroutine alphaCoroutine;
}
