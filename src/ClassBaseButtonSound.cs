/*
 * A mute toggle button that flips a saved flag each time it is clicked, swaps its open and closed
 * pictures, and plays a click sound. Start reads the flag from PlayerPrefs under idPrefs and calls
 * changeMode with isFirst set, so the first pass only updates the pictures. Later clicks also call
 * setOn or setOff for subclasses.
 */
using UnityEngine;

public class ClassBaseButtonSound : ClassBaseButton {



   [HideInInspector]
   public string idPrefs = "";
   public GameObject picOpen;
   public GameObject picClose;

   [HideInInspector]
   public int isMute;

   public AudioClip soundClick;
   [HideInInspector]
   public AudioSource  audioSours;

   public override void Start(){
      base.Start();

      // The stored value is inverted here because changeMode flips it back. A stored 1 gives 0,
      // which changeMode turns into 1 and shows picClose.
      isMute = Mathf.Abs(PlayerPrefs.GetInt(idPrefs) - 1);


      audioSours = this.gameObject.AddComponent<AudioSource>();

      changeMode(true);
   }

   public override void OnMouseDown(){
      if(isLock) return;
      base.OnMouseDown();

      changeMode(false);

      Sound.Play(audioSours, soundClick, 1, false, false, true);
   }

   void changeMode(bool isFirst=false){
      if(isMute == 1){
         isMute = 0;
         picOpen.SetActive(true);
         picClose.SetActive(false);

         if(!isFirst){
            setOn();
         }

      }else{
         isMute = 1;
         picOpen.SetActive(false);
         picClose.SetActive(true);

         if(!isFirst){
            setOff();
         }

      }

      PlayerPrefs.SetInt(idPrefs, isMute);
   }

   public virtual void setOn(){}
   public virtual void setOff(){}

}
