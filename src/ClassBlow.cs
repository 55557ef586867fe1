/*
 * Start plays the blast sound, scales the circle collider by kRadius and resets the level's lose
 * timer. While the trigger overlaps a static object other than parentObj, timeLiveTrigger counts
 * physics steps. On step 8 it removes a FixedJoint2D from that object, and on steps 9 to 11 it
 * pushes it with kForce.
 */
using UnityEngine;

/// <summary>
/// Short-lived explosion trigger. onMiddle and onEnd are called by its animation.
/// </summary>
public class ClassBlow : MonoBehaviour {


   public GameObject parentObj;

   public float kForce = 1;

   public float kRadius = 1;
   int timeLiveTrigger;



   bool isMiddle;

   CircleCollider2D cC;

   public AudioClip soundBlow;
   AudioSource audioSours;

   void Start(){

      ClassLevelController.LevelController.playSound(soundBlow);

      cC = GetComponent<CircleCollider2D>();

      cC.radius *= kRadius;

      ClassLevelController.LevelController.resetTimeWaitLose();
   }

   public void onMiddle() {
 if (parentObj != null) {
        isMiddle = true;

        parentObj.SendMessage("OnMiddleAnimation");
     }

   }

   void FixedUpdate(){

      timeLiveTrigger ++;
   }

   public void onEnd() {
     DestroyObject(gameObject);

   }

   void OnTriggerStay2D (Collider2D other) {

      inTrigger(other);
   }


   void inTrigger(Collider2D other) {

      ClassStaticObjects s = other.gameObject.GetComponent<ClassStaticObjects>();
      if(s != null && s.gameObject != this.parentObj){

         // The joint is removed one step before the push window, so the pushed object is no longer
         // held.
         if(timeLiveTrigger == 8){
            FixedJoint2D fJ = s.GetComponent<FixedJoint2D>();
            if(fJ != null){
               DestroyObject(fJ);
            }
         }

         if(timeLiveTrigger > 8 && timeLiveTrigger < 12){
            s.onBlow(transform.position, kForce);
         }

      }

   }



}
