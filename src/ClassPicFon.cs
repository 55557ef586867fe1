/*
 * Level background: picks a sprite by level number, can flash brighter, and enlarges itself on
 * screens wider than 2:1. Start stores the static PicFon that StartFlash uses, and both flashing
 * and OnDestroy tint through the Image's material color.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ClassPicFon : MonoBehaviour
{
	private void Start()
	{
		// The coroutine waits a fixed update before it runs, so fon is set by then.
		base.StartCoroutine(this.changeFon());
		ClassPicFon.PicFon = this;
		this.fon = this.GetComponent<CanvasRenderer>().GetComponent<Image>();
		this.createFonColor(1f, 1f, 1f);
		float width = Screen.width;
		float height = Screen.height;
		float ratio = width / height;
		print("ClassPicFon width=" + width + "   height=" + height + "   " + ratio);
		// E.g. 2340 by 1080 gives 2.17, so the background grows by 9%.
		if (ratio > 2f)
		{
			base.transform.localScale *= 1.09f;
		}
	}

	public static void StartFlash()
	{
		ClassPicFon.PicFon.startFlash();
	}

	public void startFlash()
	{
		this.flashStep = 0;
		base.Invoke("actionFlash", 0.01f);
	}

	/// <summary>
	/// flashStep 1 to 19 alternate tint 1 and 1.6, even steps bright, each after a random 0.02 to
	/// 0.06 s; step 20 restores white and ends the chain.
	/// </summary>
	private void actionFlash()
	{
		float g = 1f;
		if (++this.flashStep % 2 == 0)
		{
			g = 1.6f;
		}
		if (this.flashStep < 20)
		{
			this.createFonColor(g, g, g);
			base.Invoke("actionFlash", Random.Range(0.02f, 0.06f));
		}
		else
		{
			this.createFonColor(1f, 1f, 1f);
		}
	}

	private IEnumerator changeFon()
	{
		yield return new WaitForFixedUpdate();
		int numImage = 1;
		// Levels below 29 and 119 to 136 use image 1 and keep obl; all others hide it. E.g. level
		// 100 gives image 4, level 160 image 3.
		if (ClassLevelController.NumLevel < 29)
		{
			numImage = 1;
		}
		else if (ClassLevelController.NumLevel < 50)
		{
			numImage = 2;
			this.obl.SetActive(false);
		}
		else if (ClassLevelController.NumLevel < 94)
		{
			numImage = 3;
			this.obl.SetActive(false);
		}
		else if (ClassLevelController.NumLevel < 119)
		{
			numImage = 4;
			this.obl.SetActive(false);
		}
		else if (ClassLevelController.NumLevel < 137)
		{
			numImage = 1;
		}
		else if (ClassLevelController.NumLevel < 153)
		{
			numImage = 2;
			this.obl.SetActive(false);
		}
		else
		{
			numImage = 3;
			this.obl.SetActive(false);
		}
		string suffix = "";
		if (ClassGameManager.Instance.isLowDevice)
		{
			suffix = "_low";
		}
		this.GetComponent<CanvasRenderer>().GetComponent<Image>().sprite = Resources.Load<Sprite>("FonsLevel/levelFon" + numImage.ToString() + suffix);
	}

	private void createFonColor(float r = 1f, float g = 1f, float b = 1f)
	{
		Color color = this.fon.material.color;
		color.r = r;
		color.g = g;
		color.b = b;
		this.fon.material.color = color;
	}

	private void OnDestroy()
	{
		// Restores white so a flash cut short leaves no tint on the material.
		this.createFonColor(1f, 1f, 1f);
		ClassPicFon.PicFon = null;
	}

	public GameObject obl;

	public static ClassPicFon PicFon;

	private Image fon;

	private int flashStep;
}
