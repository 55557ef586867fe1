/*
 * Keeps its object active only when the kids flag is off; Start is virtual so subclasses can
 * extend it.
 */
using UnityEngine;

public class ClassButtonAds: MonoBehaviour {

	public virtual void Start () {
        gameObject.SetActive(!ClassFlags.IsKids);
    }
    
}
