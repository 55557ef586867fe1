/*
 * Disaster icon that only adds an inspector list of other disaster icons.
 */
using UnityEngine;

public class ClassHelpDisasterIcon : ClassBaseIconDisaster
{
	public ClassBaseIconDisaster[] arrTruWayDisasters;

	public override void Start()
	{
		base.Start();
	}
}
