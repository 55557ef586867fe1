/*
 * Menu slider whose agree action opens the rate link.
 */
using UnityEngine;

public class ClassSliderRate : ClassBaseMenuSlider
{
	public void rateAgry()
	{
		ClassLinks.clickRate();
	}
}
