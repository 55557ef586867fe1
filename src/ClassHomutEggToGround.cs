/*
 * Holds an egg kinematic while this trigger overlaps ground. Once ground has been absent long
 * enough, it releases the egg and removes itself. It also removes itself when the egg is missing
 * or gone.
 */
using UnityEngine;

public class ClassHomutEggToGround : MonoBehaviour
{
	private bool isGroundHere = true;

	public GameObject gameObjEgg;

	private int timeLive;

	private void Start()
	{
		if (gameObjEgg != null)
		{
			gameObjEgg.GetComponent<Rigidbody2D>().isKinematic = true;
		}
		else
		{
			Object.Destroy(base.gameObject);
		}
	}

	private void FixedUpdate()
	{
		if (gameObjEgg == null)
		{
			Object.Destroy(base.gameObject);
			return;
		}
		// isGroundHere is cleared every step and set again by OnTriggerStay2D. timeLive is never
		// reset, so the release comes on the fourth step without ground, counted in total.
		if (!isGroundHere && ++timeLive > 3)
		{
			gameObjEgg.GetComponent<Rigidbody2D>().isKinematic = false;
			Object.Destroy(base.gameObject);
		}
		isGroundHere = false;
	}

	private void OnTriggerStay2D(Collider2D other)
	{
		if (other.gameObject.GetComponent<ClassGround>() != null)
		{
			isGroundHere = true;
		}
	}
}
