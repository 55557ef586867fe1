/*
 * Makes the panel start from below the bottom of the screen and arrive with an easeOutExpo tween.
 */
using UnityEngine;

public class ClassMovePanelButtonMenu : ClassBasePartStory
{
	public override void Start()
	{
		base.Start();
		this.easeType = iTween.EaseType.easeOutExpo;
	}

	public override Vector3 getPointOutOfScreen()
	{
		float height = base.GetComponent<RectTransform>().rect.size.y / 100f;
		// Worked example: worldScreenSize.y 5 and a rect height of 200 give 2, so y = -5 - 4 = -9.
		float y = -base.worldScreenSize.y - height * 2f;
		return new Vector3(base.transform.position.x, y, base.transform.position.z);
	}
}
