/*
 * Drives an egg's idle and reaction animations and their sounds through an Animator. Start
 * subscribes to disaster-start and fireball-created notifications, which request a fright after a
 * random delay. Update counts frames and returns early while base animations are locked, the egg
 * is in an epidemic area, destroying or dying. Otherwise it plays a pending fright, or after a
 * random idle pause it picks a random animation. playAnim sets the state and plays the matching
 * sound, and destroy unsubscribes. Static fields are shared by all eggs.
 */
using UnityEngine;

public class ClassEggAnimation : ClassDestroyObjects {

   public static string EggAnimStat = "eggAnimStat";
   public static string EggAnimMorg = "eggAnimMorg";
   public static string EggAnimLookLeft = "eggAnimLookLeft";
   public static string EggAnimLookRight = "eggAnimLookRight";
   public static string EggAnimJump = "eggAnimJump";

   public static string EggAnimBol = "eggAnimBol";
   public static string EggAnimSmeh = "eggAnimSmeh";
   public static string EggAnimEpidem = "eggAnimEpidem";
   public static string EggAnimChih = "eggAnimChih";
   public static string EggAnimChihDouble = "eggAnimChihDouble";

   public static string EggAnimStrah = "eggAnimStrah";
   public static string EggAnimDyhanie = "eggAnimDyhanie";
   public static string EggAnimZevota = "eggAnimZevota2";

   /// <summary>
   /// This holds the last animation started through playAnim, and becomes empty after
   /// stopJustAnimation.
   /// </summary>
   string nameAnimPlaing = "";

   public Animator anim;

   public bool isPlaying;
   public bool isLockAnimJump;
   public bool isLockAnimZevota;
   public bool isLockAnimDyhanie;

   public bool isInEpidemArea;

   int timeAfterBol;
   int q;
   int pauseAfterAmin;

   [HideInInspector]
   public bool isLockBaseAnim;
   bool isNeedStrah;
   int timeNeedStrah;

   public int numID_ForWardRobe;

   static int NumID_ForWardRobe = 0;

   /// <summary>
   /// This is shared by all eggs. Once one egg schedules the delayed breathing, or any egg plays an
   /// animation, others skip scheduling until an egg is destroyed.
   /// </summary>
   public static bool IsStartFirstAnim = false;

   public bool isStartDie;

   int pauseChavk;


   public AudioClip[] arrBol;
   public AudioClip[] arrIspug;
   public AudioClip[] arrDyh;

   public AudioClip tresk;
   public AudioClip chih;
   public AudioClip smeh;
   public AudioClip zevota;

   [HideInInspector]
   public AudioSource audioSource;

   int timeIfStartSrah;
   int timerAfterAnim;

   public override void Start(){
      base.Start();
      audioSource = this.gameObject.AddComponent<AudioSource>();


      NotificationCenter.getI.addCallback(ClassBaseIconDisaster.DISASTER_START, disasterStarted);
      NotificationCenter.getI.addCallback(ClassFireBall.BALL_CREATED, disasterStarted);

      // это должно работай в обычном состоянии слайдера ( в игре )
      NumID_ForWardRobe ++;
      // The shared counter cycles, so the sixth egg to start gets 1 again, and ids run 1, 2, 3, 4,
      // 5, 1.
      if(NumID_ForWardRobe > 5){
         NumID_ForWardRobe = 1;
      }
      numID_ForWardRobe = NumID_ForWardRobe;


      // ЭТО должно сработать когда одевается наряд в оболчке
      if(PlayerPrefs.GetString(ClassIconSliderWardrobe.NAME_WARDROBE, ClassIconSliderWardrobe.DEFAULT) == ClassIconSliderWardrobe.NINJAS){
         isLockAnimJump = true;
         isLockAnimZevota = true;
         isLockAnimDyhanie = true;
      }

      // The idle wait is 100 to 299 frames, because the int Range excludes its upper bound.
      timerAfterAnim = Random.Range(100, 300);




      // Random.Range(1, 10) gives 1 to 9, so only 6 to 9 pass, four chances in nine.
      if(!IsStartFirstAnim && Random.Range(1, 10) > 5){
         IsStartFirstAnim = true;
         Invoke("startFirstAnim", 2);
      }
   }

   void  startFirstAnim(){
      if(!isPlaying){
         playAnim(EggAnimDyhanie);
      }
   }




   void disasterStarted(object sender){
      // The request is ignored while base animations are locked or the fright is already current.
      // A new notification restarts the wait with a new random delay of 10 to 99 frames.
      if(!isLockBaseAnim && nameAnimPlaing != EggAnimStrah){
         isNeedStrah = true;
         timeNeedStrah = 0;
         timeIfStartSrah = Random.Range(10, 100);
       }
   }

   public void stopJustAnimation() {
      nameAnimPlaing = "";
      anim.speed = 0;

      isPlaying = false;

      pauseAfterAmin = 0;
      timerAfterAnim = Random.Range(100, 300);
   }

   public void stopIspugAnimation() {

      // While a disaster is still running, the fright replays from 5% of its length. Otherwise
      // nothing happens.
      if(ClassIconController.IconController.getIsExistsWorkedDisaster()){
         anim.Play(EggAnimStrah, 0, 0.05f);
      }



   }

   public void stopAnim() {
      // If the stat animation is already current, the egg freezes at speed 0 instead of restarting
      // it.
      if(nameAnimPlaing == EggAnimStat){
         stopJustAnimation();
      }else{
         playAnim(EggAnimStat);
      }

   }

   public void playAnimBol(int pauseRepeate = 40) {
      playAnim(EggAnimBol, pauseRepeate);
   }
   // Всегда использовать эту функцию для запуска анимаций.
   public void playAnim(string nameAnim, int pauseRepeate = 40) {
      if(nameAnim == EggAnimBol){
         // Pain is throttled: it plays only once at least pauseRepeate frames, 40 by default, have
         // passed since the last pain animation.
         if(timeAfterBol < pauseRepeate) return;
         timeAfterBol = 0;
      }
      anim.speed = 1;
      nameAnimPlaing = nameAnim;

      anim.enabled = true;



      anim.Play(nameAnim);
      isPlaying = true;

      IsStartFirstAnim = true;

      // Int Random.Range excludes the top value, so arrBol needs at least four clips and arrIspug
      // and arrDyh at least two.
      if(nameAnim == EggAnimBol) playSound(arrBol[Random.Range(0, 4)], 0.5f);
      if(nameAnim == EggAnimChih) playSound(chih, 1f);
      if(nameAnim == EggAnimChihDouble) playSound(chih, 1f);

      if(nameAnim == EggAnimStrah) playSound(arrIspug[Random.Range(0, 2)], 0.2f);

      if(nameAnim == EggAnimDyhanie) playSound(arrDyh[Random.Range(0, 2)], 0.2f);
      if(nameAnim == EggAnimSmeh) playSound(smeh, 0.2f);

      if(nameAnim == EggAnimZevota) playSound(zevota, 0.2f);

   }


   public override void Update(){
      base.Update();

      if(isLockBaseAnim) return;

      if(isInEpidemArea) return;

      if(isDestroyStart) return;

      if(isStartDie) return;

      pauseChavk ++;

      timeAfterBol ++;


      if(isNeedStrah){
         timeNeedStrah ++;
         if(timeNeedStrah > 150){
            isNeedStrah = false;
         }
      }

      // так можно не ограничивать время - а распределить в разное равремя
      if(isNeedStrah && timeNeedStrah > timeIfStartSrah){
         // The fright fires once the frame count passes the random 10 to 99 frame delay, and then
         // the request is cleared.
         playAnim(EggAnimStrah);
         timeNeedStrah = 0;
         isNeedStrah = false;
      }



      if(!isPlaying){
         pauseAfterAmin ++;
         if(pauseAfterAmin > timerAfterAnim && !isNeedStrah){ // isStrah  - был приказ от менеджера - есть проблема в синхронизации трасти и реальном времени.




            // The roll of 1 to 999 walks down the chain, and a branch whose extra condition fails
            // falls to the next. The zevota branch also needs 360 frames since the last one. Jump
            // needs the rotation quaternion's z near zero. For example, 960 with zevota locked
            // plays look left, and 850 while tilted plays look right.
            int a = Random.Range(1, 1000);
            if(a > 950 && isLockAnimZevota == false && pauseChavk > 360){
               playAnim(EggAnimZevota);
               pauseChavk = 0;
               playSound(zevota, 0.5f);
            }else if(a > 900){
               playAnim(EggAnimLookLeft);
            }else if(a > 800 && isLockAnimJump == false && Mathf.Abs(transform.rotation.z) < 0.02f){
               playAnim(EggAnimJump);
            }else if(a > 700){
               playAnim(EggAnimLookRight);
            }else if(a > 400 && isLockAnimDyhanie == false){
               playAnim(EggAnimDyhanie);
            }else if(a > 200){
               playAnim(EggAnimMorg);
            }else if(Random.Range(1, 10) > 5){
               playAnim(EggAnimStat);
            }else if(isLockAnimDyhanie == false){
               playAnim(EggAnimDyhanie);
            }
         }
      }

   }



   public void playSound (AudioClip clip, float volume = 0.5f) {
      Sound.Play(audioSource, clip, volume, false, false, true);
   }

   public void gotoAndPlay (string nameAnim, int numFrame) {
      float animLengh  = getAnimLengh (nameAnim);

      // Converts a 1-based frame number into a normalized time by dividing by the clip length in
      // frames. For example, frame 61 of a 2 s clip (120 frames) gives 1/120*60 = 0.5. A clip name
      // that is not found gives a length of 0, and the result becomes infinite.
      float normalizeIndex  = 1 / animLengh * (numFrame - 1);
      anim.Play(nameAnim, 0, normalizeIndex);
   }

   public float getAnimLengh (string nameAnim) {
      RuntimeAnimatorController rAC = anim.runtimeAnimatorController;
      float vLength = 0;
      for(int i=0; i<rAC.animationClips.Length; i++){
         if(rAC.animationClips[i].name == nameAnim){
            // The clip length is turned into frames at 60 per second. If several clips share the
            // name, the last one wins, and no match leaves 0.
            vLength = rAC.animationClips[i].length*60;
         }
      }

      return vLength;
   }


   /// <summary>
   /// Resets the shared counter so the next egg to start gets id 1.
   /// </summary>
   public static void ClearStaticVar () {
      NumID_ForWardRobe = 0;
   }

   public override void destroy () {
      // Clearing this flag lets a later egg schedule its delayed first animation again.
      IsStartFirstAnim = false;

      NotificationCenter.getI.removeCallback(ClassBaseIconDisaster.DISASTER_START, disasterStarted);
      NotificationCenter.getI.removeCallback(ClassFireBall.BALL_CREATED, disasterStarted);

      base.destroy();
   }
}
