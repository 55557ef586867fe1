/*
 * The hat part uses the shapka animation. Frames 26 to 30 deactivate its GameObject, and the frame
 * is still passed to the base.
 */
using UnityEngine;

public class ClassEggShapka : ClassPartEgg {
   static int Ii = 0;

   public override void Start(){
      nameAnim = "shapka";
      base.Start();
   }

   public override void gotoAndStopNumFrame (int numFrame) {
      if(numFrame == 26
         ||numFrame == 27
         ||numFrame == 28
         ||numFrame == 29
         ||numFrame == 30){
         this.gameObject.SetActive(false);
      }
      base.gotoAndStopNumFrame(numFrame);
   }
}
