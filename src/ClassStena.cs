/*
 * Wall object whose Start disables destruction from fire and collision and clears
 * isRealDynamicBody.
 */
using UnityEngine;

public class ClassStena : ClassDestroyObjects
{
	void Start(){
		base.Start();
		isAllowDestroyFromFire=false;
		isAllowDestroyFromCollision=false;
		isRealDynamicBody=false;
	}
}
