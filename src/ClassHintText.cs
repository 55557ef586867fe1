/*
 * Hint text that waits 15 physics steps and then moves onto the first disaster icon. It destroys
 * itself two steps after any disaster icon is selected.
 */
using System.Collections;
using UnityEngine;

public class ClassHintText : MonoBehaviour
{
	private void Start()
	{
		StartCoroutine(waitABit());
	}

	private IEnumerator waitABit()
	{
		for (int j = 0; j < 15; j++)
		{
			yield return new WaitForFixedUpdate();
		}
		// The wait gives the icon controller time to place its icons before the position is read.
		Vector3 pos = ClassIconController.IconController.getIcon(0).transform.position;
		base.transform.position = pos;
		NotificationCenter.getI.addCallback(ClassBaseIconDisaster.DISASTER_SELECTED, iconSelected);
	}

	private void iconSelected(object sender)
	{
		StartCoroutine(waitABit2());
	}

	private IEnumerator waitABit2()
	{
		for (int j = 0; j < 2; j++)
		{
			yield return new WaitForFixedUpdate();
		}
		NotificationCenter.getI.removeCallback(ClassBaseIconDisaster.DISASTER_SELECTED, iconSelected);
		Object.Destroy(base.gameObject);
	}

	private void OnDestroy()
	{
		// Also unregisters here, in case the object is destroyed before any selection.
		NotificationCenter.getI.removeCallback(ClassBaseIconDisaster.DISASTER_SELECTED, iconSelected);
	}
}
