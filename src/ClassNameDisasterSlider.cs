/*
 * Shows a localized disaster name in two overlaid texts, moving them right when the text would
 * reach into the icon area. Instance builds the panel from a resource prefab on first use; Awake
 * hides both texts and records their starting positions, which show restores before each new
 * layout.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ClassNameDisasterSlider : MonoBehaviour
{
	public static ClassNameDisasterSlider Instance
	{
		get
		{
			if (ClassNameDisasterSlider.m_instance == null)
			{
				ClassNameDisasterSlider.m_instance = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("nameDisaterInGame")).transform.Find("Canvas").Find("panel").GetComponent<ClassNameDisasterSlider>();
				// Calling Awake here makes sure the texts are hidden and the start positions
				// recorded before the instance is returned.
				ClassNameDisasterSlider.m_instance.Awake();
			}
			return ClassNameDisasterSlider.m_instance;
		}
	}

	private void Awake()
	{
		ClassNameDisasterSlider.m_instance = this;
		this.textDisaster.enabled = false;
		this.textFon.enabled = false;
		this.textDisaster.text = "";
		this.textFon.text = "";
		this.startPosText1 = this.textDisaster.GetComponent<Transform>().position;
		this.startPosText2 = this.textFon.GetComponent<Transform>().position;
	}

	public void show(string nameDisaster)
	{
		// Keeps the key as passed, not the localized text.
		this.nameDisasterEnglish = nameDisaster;
		this.textDisaster.GetComponent<Transform>().position = this.startPosText1;
		this.textFon.GetComponent<Transform>().position = this.startPosText2;
		this.textDisaster.enabled = true;
		this.textFon.enabled = true;
		this.textDisaster.text = ClassLocalizeText.GetText(nameDisaster);
		this.textFon.text = ClassLocalizeText.GetText(nameDisaster);
		// Left edge of the text taken as centred at x 0: a preferred width of 400 gives -2. With
		// RightXIcons at -1.5 the shift is 0.5, so both texts move 0.5 right.
		float textLeftX = -this.textDisaster.preferredWidth / 2f / 100f;
		float rightXIcons = ClassIconController.RightXIcons;
		if (textLeftX < rightXIcons)
		{
			float shift = rightXIcons - textLeftX;
			Vector3 position = this.startPosText1;
			position.x += shift;
			this.textDisaster.GetComponent<Transform>().position = position;
			Vector3 position2 = this.startPosText2;
			position2.x += shift;
			this.textFon.GetComponent<Transform>().position = position2;
		}
	}

	public void hide()
	{
		this.textDisaster.enabled = false;
		this.textFon.enabled = false;
		this.textDisaster.text = "";
		this.textFon.text = "";
	}

	public string nameDisasterEnglish = "";

	private static ClassNameDisasterSlider m_instance;

	public Text textDisaster;

	public Text textFon;

	private Vector3 startPosText1;

	private Vector3 startPosText2;
}
