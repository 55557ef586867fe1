/*
 * Story part that uses the base class behaviour unchanged.
 */
using UnityEngine;

public class ClassPartStory1 : ClassBasePartStory
{
	public override void Start()
	{
		base.Start();
	}
}
