/*
 * Stone object whose Start disables destruction from collision, blow and fire.
 */
using UnityEngine;

public class ClassStone : ClassDestroyObjects {
    
    public override void Start(){
      base.Start();
        isAllowDestroyFromCollision=false;
        isAllowDestroyFromBlow=false;
        isAllowDestroyFromFire=false;
    }
}
