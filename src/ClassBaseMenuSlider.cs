/*
 * A modal slider panel that waits a few frames, pauses the game, and flies from its placed
 * position to the screen center while a dark backdrop fades in. On close it flies back, fades the
 * backdrop out and destroys mainParent. Awake adds every instance to a static list, and destroy
 * removes it. Both moves use iTween with ignoretimescale so they still run while paused. Their
 * oncomplete names reach stopedInCenter and stopedInHome by message.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

public class ClassBaseMenuSlider : ClassBaseGameObject {

   protected Vector3 centerPos;
   protected Vector3 upPos;

   public GameObject mainParent;
   public GameObject panel;
   CanvasRenderer panelRender;

   bool isMoveUp;
   protected bool isMoveToCenter;
   bool isChangingAlphaPanelToBlack;
   bool isChangingAlphaPanelTo0;
   protected Vector3 startScale;

   bool isWaitABitWas;
   public bool isStopedInCenterWas;

   public AudioClip soundSliderStart;
   public AudioClip soundSliderOver;
   public AudioClip soundClick;
   [HideInInspector]
   public AudioSource audioSours;



   public static List<ClassBaseMenuSlider> ArrBaseMenuSliders = new List<ClassBaseMenuSlider>();

   public bool isActivate = true;

   public int timerStart = 6;

   int timeWaitStart;

   public bool isStartClose;

   public override void Start(){
      base.Start();

      audioSours = this.gameObject.AddComponent<AudioSource>();

      panelRender = panel.GetComponent<CanvasRenderer>();

      panelRender.SetAlpha(0);

      isChangingAlphaPanelToBlack = true;
   }

   void Awake(){
      ArrBaseMenuSliders.Add(this);
      isActivate = true;

      startScale = transform.localScale;

      // The slider is hidden at zero scale until waitABit restores startScale, so nothing shows
      // during the start delay.
      transform.localScale = new Vector3(0, 0, 0);
   }

   public virtual void waitABit(){

      ClassBaseGameObject.SetPauseResumeGameToAll(true);

      transform.localScale = startScale;

      // The center keeps the current z so the panel stays on its depth. upPos records the placed
      // position so clickClose can return there.
      centerPos = new Vector3(0, 0, transform.position.z);
      upPos = transform.position;

      isMoveToCenter = true;



      Hashtable parameters = new Hashtable();
      parameters.Add("position", centerPos);
      parameters.Add("time", 0.7f);
      parameters.Add("looptype", iTween.LoopType.none);
      parameters.Add("ignoretimescale", true);
      parameters.Add("oncomplete", "stopedInCenter");
      iTween.MoveTo(gameObject, parameters);

      Sound.Play(audioSours, soundSliderStart, 0.5f, false, false, true);
   }

   /// <summary>
   /// This empty override means the slider does nothing at this point in the base update.
   /// </summary>
   public override void removeFirstIfOutOfScreen()
   {
   }

   public override void Update(){
      base.Update();

      // The delay is counted in frames, not seconds. With timerStart 6, waitABit runs on the
      // seventh Update, when the counter reaches 7.
      if(!isWaitABitWas){
         timeWaitStart ++;
         if(timeWaitStart > timerStart){
            waitABit();

            isWaitABitWas = true;
         }
      }

      if(isChangingAlphaPanelToBlack){
         float vAlpha = panelRender.GetAlpha();
         vAlpha += 0.05f;

         // The fade-in adds 0.05 a frame from 0 and stops once the next step would reach 0.95.
         // stopedInCenter then sets exactly 0.95.
         if(vAlpha < 0.95f){
            panelRender.SetAlpha(vAlpha);
         }else{
            isChangingAlphaPanelToBlack = false;
         }
      }

      if(isChangingAlphaPanelTo0){
         float vAlpha = panelRender.GetAlpha();
         vAlpha -= 0.05f;

         // Only clickClose starts this fade. Once alpha would reach zero or below, the backdrop
         // panel itself is destroyed.
         if(vAlpha > 0){
            panelRender.SetAlpha(vAlpha);
         }else{
            isChangingAlphaPanelTo0 = false;
            Destroy(panel);
         }
      }

   }

   public virtual void clickClose(){
      // After the first close, any further clicks return here and do nothing.
      if(isStartClose) return;

      isStartClose = true;

      isActivate = false;

      isMoveUp = true;
      isChangingAlphaPanelTo0 = true;

      isMoveToCenter = false;

      Hashtable parameters = new Hashtable();
      parameters.Add("position", upPos);
      parameters.Add("time", 0.7f);
      parameters.Add("ignoretimescale", true);
      parameters.Add("oncomplete", "stopedInHome");
      iTween.MoveTo(gameObject, parameters);

      Sound.Play(audioSours, soundSliderOver, 0.25f, false, false, true);
   }

   public virtual void stopedInCenter(){
      isStopedInCenterWas = true;

      transform.position = centerPos;

      panelRender.SetAlpha(0.95f);
   }

   public virtual void stopedInHome(){

      // This resumes the game paused in waitABit before mainParent is destroyed.
      ClassBaseGameObject.SetPauseResumeGameToAll(false);

      Destroy(mainParent);
   }

   public override void destroy(){
      ArrBaseMenuSliders.Remove(this);



      base.destroy();
   }


}
