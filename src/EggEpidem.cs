/*
 * Epidemic behaviour for eggs. A selected egg shows a distance marker that follows its skeleton;
 * confirming it with createAreaEpidemFromMouse infects the egg, spawns a ClassEpidemArea and
 * clears every other marker. A healthy egg whose solid collider stays in an area for
 * timerBeforShowEpidemArea fixed steps is infected as well, so infection spreads. An infected egg
 * runs a timed animation sequence of 285 fixed steps and then shatters through areaDisasterOver.
 * The static helpers reach every object tagged "egg" through SendMessage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EggEpidem : ClassEggAnimation
{
    public static string EGG_EPIDEM_SELECTED="EGG_EPIDEM_SELECTED";
    public GameObject areaEpidem;
    public GameObject distanceEpidem;
    GameObject cloneAreaEpidem;
    GameObject cloneDistanceEpidem;
    public bool isEpidemAction;
    public bool isExistsDistanceArea;
    public GameObject tSkelet;
    public Collider2D massCircle;
    public Collider2D biggestCircle;
    public int timerBeforShowEpidemArea=118;
    int timerWaitZarazaInArea=0;
    int timerWaitEpidemAction=0;
    int timerAnimEpidem=0;
    public override void Start()
    {
      base.Start(); 
    }
    public void prepareEpidemDisaster(){
        // Dying or infected eggs and eggs that already have a marker get no new one.
        if(isStartDie)return;
        if(isExistsDistanceArea){
            return;
        }
        if(!isEpidemAction && cloneDistanceEpidem==null){
            cloneDistanceEpidem = Object.Instantiate(distanceEpidem,tSkelet.transform.position, Quaternion.identity);
             isExistsDistanceArea=true;
        }
    }
    public void cancelEpidemDisaster(){
       removeAreaDist();
    }
    public void areaDisasterOver(){
      isEpidemAction=false;
      createOskoloks();
    }
    public void createAreaEpidemFromMouse(){
      if(isStartDie)return;
        zarazhaem();
       RemoveAreaDistAll();
       NotificationCenter.getI.postNotification(EGG_EPIDEM_SELECTED,gameObject);
    }
    void zarazhaem(){
      if(isStartDie)return;
      // Setting isStartDie makes later prepare and setInEpidemArea calls return early, and the
      // area is given this egg so it follows it.
      removeAreaDist();
      cloneAreaEpidem = Object.Instantiate(areaEpidem,transform.position, Quaternion.identity);
      cloneAreaEpidem.GetComponent<ClassEpidemArea>().eggParentObjectClass=this;
      isEpidemAction=true;
      isInEpidemArea=true;
      isStartDie=true;
      body.WakeUp();
      playFirstAnimEpidem();
    }
    public void setInEpidemArea(Collider2D myColider){
        if(isStartDie)return;
        if(isInEpidemArea)return;
        // Trigger colliders are ignored; only the egg's solid collider starts the wait.
        if(!myColider.isTrigger && !isInEpidemArea){
          isInEpidemArea=true;
          StartCoroutine(waitEpidemFU());
        }
    }
    IEnumerator waitEpidemFU(){
		  // The timer is pre-incremented and never reset, so with 118 the loop yields 117 fixed
		  // steps before infecting.
		  for(;++timerWaitZarazaInArea<timerBeforShowEpidemArea;){
        ClassLevelController.LevelController.resetTimeWaitLose();
        yield return new WaitForFixedUpdate();
		  }
      zarazhaem();
    }
    public override void Update(){
      base.Update();
      // The marker follows the skeleton only while the egg is alive.
      if(isStartDie)return;
      if(cloneDistanceEpidem!=null){
        cloneDistanceEpidem.transform.position= tSkelet.transform.position;
      }
    }
    public void playFirstAnimEpidem(){
      playAnim(EggAnimEpidem,40);
      isLockBaseAnim=true;
      ClassLevelController.LevelController.resetTimeWaitLose();
      StartCoroutine(actionAnimEpidem());
    }
    IEnumerator actionAnimEpidem(){
		  // Schedule over about 284 fixed steps: animation at 85, stop at 131, double animation at
		  // 201, stop at 229, double again at 271, then stop and shatter.
		  for(;++timerAnimEpidem<285;){
        ClassLevelController.LevelController.resetTimeWaitLose();
        if(timerAnimEpidem==85){
          playAnim(EggAnimChih,40);
        }
        if(timerAnimEpidem==131){
          stopJustAnimation();
        }
        if(timerAnimEpidem==201){
          playAnim(EggAnimChihDouble,40);
        }
        if(timerAnimEpidem==229){
          stopJustAnimation();
        }
        if(timerAnimEpidem==271){
          playAnim(EggAnimChihDouble,40);
        }
        yield return new WaitForFixedUpdate();
		  }
      stopJustAnimation();
      areaDisasterOver();
    }
    public void endFirstAnimEpidem(){

    }
    public void stopAnimChih(){
      
    }
    public void stopAnimChihDouble(){
      
    }
    public void stopAnimChihDoubleBreack(){
      
    }
    public static void RemoveAreaEpidemAll(){
       GameObject[] arr= GameObject.FindGameObjectsWithTag("egg");
       foreach(GameObject ob in arr){
         ob.SendMessage("removeAreaEpidem");
       }
    }
    void removeAreaEpidem(){
        // The area fades out through startHide instead of being destroyed at once, and the
        // reference is dropped.
        if(cloneAreaEpidem!=null){
         cloneAreaEpidem.GetComponent<ClassEpidemArea>().startHide();
         cloneAreaEpidem=null;
        }
    }
    public static void RemoveAreaDistAll(){
       GameObject[] arr= GameObject.FindGameObjectsWithTag("egg");
       foreach(GameObject ob in arr){
         ob.SendMessage("removeAreaDist");
       }
    }
    void removeAreaDist(){
        // A marker is kept while an epidemic is running.
        if(!isEpidemAction && cloneDistanceEpidem!=null){
            Object.Destroy(cloneDistanceEpidem);
            cloneDistanceEpidem=null;
            isExistsDistanceArea=false;
            body.WakeUp();
        }
    }
    public override void destroy(){
      if(isDestroyWas){
        return;
      }
      // Both clones are cleaned up before the base destroy.
      removeAreaEpidem();
      removeAreaDist();
      base.destroy();
    }
}
