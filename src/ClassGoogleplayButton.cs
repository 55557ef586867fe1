/*
 * Store button hidden on iOS. On other platforms, it hides all ten localized child images and then
 * shows the one matching the system language. Chinese variants share one image, and any language
 * without its own case falls back to English. All ten inspector references must be set, since
 * hideAll touches each one.
 */
using UnityEngine;

public class ClassGoogleplayButton : ClassBaseButton
{
	public GameObject english;

	public GameObject spanish;

	public GameObject italian;

	public GameObject french;

	public GameObject chiene;

	public GameObject portugal;

	public GameObject korean;

	public GameObject german;

	public GameObject japanese;

	public GameObject rus;

	public override void Start()
	{
		base.Start();
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			base.gameObject.SetActive(false);
			return;
		}
		base.gameObject.SetActive(true);
		showImage();
	}

	private void showImage()
	{
		hideAll();
		switch (Application.systemLanguage)
		{
		case SystemLanguage.Russian:
			rus.SetActive(true);
			break;
		case SystemLanguage.Spanish:
			spanish.SetActive(true);
			break;
		case SystemLanguage.German:
			german.SetActive(true);
			break;
		case SystemLanguage.Italian:
			italian.SetActive(true);
			break;
		case SystemLanguage.French:
			french.SetActive(true);
			break;
		case SystemLanguage.Chinese:
		case SystemLanguage.ChineseSimplified:
		case SystemLanguage.ChineseTraditional:
			chiene.SetActive(true);
			break;
		case SystemLanguage.Korean:
			korean.SetActive(true);
			break;
		case SystemLanguage.English:
			english.SetActive(true);
			break;
		case SystemLanguage.Japanese:
			japanese.SetActive(true);
			break;
		case SystemLanguage.Portuguese:
			portugal.SetActive(true);
			break;
		default:
			english.SetActive(true);
			break;
		}
	}

	private void hideAll()
	{
		english.SetActive(false);
		spanish.SetActive(false);
		italian.SetActive(false);
		french.SetActive(false);
		chiene.SetActive(false);
		portugal.SetActive(false);
		korean.SetActive(false);
		german.SetActive(false);
		japanese.SetActive(false);
		rus.SetActive(false);
	}
}
