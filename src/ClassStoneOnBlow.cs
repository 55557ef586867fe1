/*
 * Pushes a stone away from a blast point: onBlow builds an impulse from the offset, the mass and
 * two multipliers, and startBlow applies it three physics steps later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClassStoneOnBlow : ClassStone
{
	private Vector2 blowImpulse;

	override public void onBlow (Vector3 posBlow, float kForce = 1f)
	{
		if (isAllowImpFromBlow) {
			Vector2 resPos = gameObject.transform.position;
			float k = 5f * body.mass * kForce * koefImpFromBlow;
			// For an offset of (1,0), mass 2 and both factors 1, the impulse is (10,0).
			blowImpulse = new Vector2 ((resPos.x - posBlow.x) * k, (resPos.y - posBlow.y) * k);
			StartCoroutine (startBlow ());
		}
	}

	IEnumerator startBlow ()
	{
		yield return new WaitForFixedUpdate ();
		yield return new WaitForFixedUpdate ();
		yield return new WaitForFixedUpdate ();
		body.AddForce(blowImpulse, ForceMode2D.Impulse);



	}
}
