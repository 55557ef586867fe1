/*
 * A fire object that loops its sound from Start and calls onFire on every static object it
 * overlaps, once per physics step. On first entering an object named triggerWater it starts fading
 * out with startAlphaTo0, guarded so this happens once.
 */
using UnityEngine;

public class ClassFire : ClassBaseGameObject {

   bool isStartDestroy;

   public AudioClip soundFire;
   AudioSource audioSours;

   public override void Start(){
      base.Start();

      audioSours = this.gameObject.AddComponent<AudioSource>();
      Sound.Play(audioSours, soundFire, 0.5f, true);


   }

   void OnTriggerStay2D (Collider2D other) {

      inTrigger(other);
   }

   void OnTriggerEnter2D (Collider2D other) {
      if(!isStartDestroy && other.gameObject.name == "triggerWater"){
         isStartDestroy = true;
         startAlphaTo0(true);
      }
   }

   void inTrigger(Collider2D other) {


      ClassStaticObjects t = other.gameObject.GetComponent<ClassStaticObjects>();
      if(t != null){
         t.onFire(this);
      }
   }
}
