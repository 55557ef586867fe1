/*
 * Picture exposed through the static PicBoom; it fades in one second after Start and fades out
 * when an icon is selected. destroy clears the static reference.
 */
using UnityEngine;

public class ClassPicBoom : ClassBaseGameObject
{
	public override void Start()
	{
		base.Start();
		ClassPicBoom.PicBoom = this;
		Color color = base.render.material.color;
		color.a = 0f;
		base.render.material.color = color;
		base.Invoke("startA", 1f);
	}

	private void startA()
	{
		base.startAlphaFrom0To(1f, 0.05f);
	}

	public void iconSelected()
	{
		base.startAlphaTo0(true, 0.1f);
	}

	public override void destroy()
	{
		ClassPicBoom.PicBoom = null;
		base.destroy();
	}

	public static ClassPicBoom PicBoom;
}
