/*
 * Story part that starts above the screen, 1.2 of its own heights past the top.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassPartStory2 : ClassBasePartStory
{
	public override Vector3 getPointOutOfScreen()
	{
		float height = base.GetComponent<RectTransform>().rect.size.y / 100f;
		float y = base.worldScreenSize.y + height * 1.2f;
		return new Vector3(base.transform.position.x, y, base.transform.position.z);
	}
}
