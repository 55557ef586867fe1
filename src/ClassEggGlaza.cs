/*
 * The eye part of the egg uses the glaza animation. It folds frames 6 to 30 into 1 to 5 by their
 * position in each group of five before calling the base, so 17 becomes 2 and 30 becomes 5. Any
 * other frame number passes through unchanged.
 */
using UnityEngine;

public class ClassEggGlaza : ClassPartEgg {

   static int Ii = 1;

   public override void Start(){
      nameAnim = "glaza";

      base.Start();

   }

   public override void gotoAndStopNumFrame (int numFrame) {
      switch(numFrame){
      case 6:
      case 11:
      case 16:
      case 21:
      case 26:
         numFrame = 1;
         break;

      case 7:
      case 12:
      case 17:
      case 22:
      case 27:
         numFrame = 2;
         break;

      case 8:
      case 13:
      case 18:
      case 23:
      case 28:
         numFrame = 3;
         break;

      case 9:
      case 14:
      case 19:
      case 24:
      case 29:
         numFrame = 4;
         break;

      case 10:
      case 15:
      case 20:
      case 25:
      case 30:
         numFrame = 5;
         break;
      }

      base.gotoAndStopNumFrame(numFrame);
   }
}
