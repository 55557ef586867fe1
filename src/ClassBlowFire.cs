using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Blast of the falling fire: a short-lived trigger that calls onFireBlow once on each
/// ClassStaticObjects it touches, then removes itself.
/// </summary>
public class ClassBlowFire : MonoBehaviour {

   // Physics steps the trigger lives, as long as ClassBlow pushes.
   const int TIME_LIVE = 12;
   int timeLiveTrigger;

   List<ClassStaticObjects> touched = new List<ClassStaticObjects>();

   void FixedUpdate(){

      timeLiveTrigger ++;
      if(timeLiveTrigger >= TIME_LIVE){
         Destroy(gameObject);
      }
   }

   void OnTriggerEnter2D (Collider2D other) {

      inTrigger(other);
   }

   void OnTriggerStay2D (Collider2D other) {

      inTrigger(other);
   }

   void inTrigger(Collider2D other) {

      ClassStaticObjects s = other.gameObject.GetComponent<ClassStaticObjects>();
      if(s != null && !touched.Contains(s)){
         touched.Add(s);
         s.onFireBlow(this);
      }
   }
}
