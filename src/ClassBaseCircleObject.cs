/*
 * A ClassDestroyObjects subclass whose Start only runs the base Start.
 */
using UnityEngine;

public class ClassBaseCircleObject : ClassDestroyObjects {



   public override void Start(){
      base.Start();

   }

}
