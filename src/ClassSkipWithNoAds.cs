/*
 * Keeps this button visible only once no-ads has been bought.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ClassSkipWithNoAds : ClassBaseButton
{
	public override void Start()
	{
		base.Start();
		base.gameObject.SetActive(ClassGameManager.IsBoughtNoAds());
	}
}
