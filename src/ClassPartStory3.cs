/*
 * Story part that starts to the right of the screen, 1.2 widths past the edge, with an easeOutQuad
 * tween.
 */
using UnityEngine;

public class ClassPartStory3 : ClassBasePartStory
{
	public override void Start()
	{
		base.Start();
		this.easeType = iTween.EaseType.easeOutQuad;
	}

	public override Vector3 getPointOutOfScreen()
	{
		float width = base.GetComponent<RectTransform>().rect.size.x / 100f;
		return new Vector3(base.worldScreenSize.x + width * 1.2f, base.transform.position.y, base.transform.position.z);
	}
}
