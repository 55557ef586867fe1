/*
 * Breakable egg that keeps every live instance in a static list, picks which egg a mouse press
 * belongs to, and breaks from collisions, bee touches, fire, water and blows. Mouse down and up
 * notifications mark each egg within 0.9 units as a candidate; TestMouseNeast then picks the
 * nearest candidate and posts EGG_MOUSE_DOWN or EGG_MOUSE_UP for it, so the per-egg handlers must
 * run before it. Deaths raise a persistent PlayerPrefs count and post EGG_DIE. destroy unregisters
 * the callbacks and removes the egg from the static list, so it must run for every egg that goes
 * away.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Egg : EggEpidem {
    
    public static string EGG_DIE="EGG_DIE";
    public static string EGG_MOUSE_DOWN="EGG_MOUSE_DOWN";
    public static string EGG_MOUSE_UP="EGG_MOUSE_UP";
    /// <summary>
    /// PlayerPrefs key under which the lifetime count of broken eggs is stored.
    /// </summary>
    public static string COUNT_BROKEN_EGGS="COUNT_BROKEN_EGGS1";
    public GameObject eggSliz;
    public GameObject eggTresch;
    public GameObject ignorForDestroy;
    public GameObject ignorForCrack;

    public float baseImpactToDestroy=10;
    public float baseImpactToCrack=5;
    /// <summary>
    /// Bee touches counted before the egg shatters; it cracks at half this count.
    /// </summary>
    public int countBeeTouch=40;
    public float kBreakStone=5;
    public float liveInWater=170;
    public float kBreakRock=5;
    public float kBreakEgg=1;
    public float kBreakWood=1;
    public float kBreakGlass=1;
    public float kCrackGround=1;
    public bool isOnlyStandartReactOnVeter=false;
    
    int currentCountBeeTouch=0;
    /// <summary>
    /// Fixed steps since the last handled collision, used to space out bee touches.
    /// </summary>
    int pauseBeeTouch=0;
    [HideInInspector]
    public int idd=0;
    [HideInInspector]
    public int timeInWater=0;
    [HideInInspector]
    public int timeInWaterFixed=0;
    /// <summary>
    /// Static, so it outlives scenes: eggs are added in Start and removed only in destroy.
    /// </summary>
    public static ArrayList ArrEggsObjClass= new ArrayList();
    static int ID=0;
    /// <summary>
    /// In-memory count that is not saved, unlike the PlayerPrefs total.
    /// </summary>
    public static int CountBrokenForAchi=0;
    [HideInInspector]
    public bool isMouseEvent=false;
    [HideInInspector]
    public bool isMousePress=false;
    [HideInInspector]
    public float distMouse=0;
    public bool isDied=false;
    public bool isСonsiderIfNotBeeAim=false;
    public override void Start(){
      base.Start();
      // The static counter gives each started egg a distinct idd.
      ID++;
      idd=ID;
      // A configured value of exactly 200 is replaced by 170; other values are kept.
      if(liveInWater==200){
          liveInWater=170;
      }
      createOwnPhysicParam(baseImpactToCrack,baseImpactToDestroy);
      tSkelet.SetActive(false);
      ArrEggsObjClass.Add(this);
      // Kinematic eggs never react to wind.
      if(body.isKinematic){
        isReactOnVeter=false;
      }
      // Both callbacks are removed again in destroy.
      NotificationCenter.getI.addCallback(ClassLevelController.EVENT_MOUSE_DOWN,mouseDown);
      NotificationCenter.getI.addCallback(ClassLevelController.EVENT_MOUSE_UP,mouseUp);
    }
 
    public override void onFireBlow(ClassBlowFire classObjfireBlow){
      base.onFireBlow(classObjfireBlow);
      if(!isStartDie){
          startDestroyFromFire();
      }
    }
    public override void actionIfOutOfScreen(){
      base.actionIfOutOfScreen();
    }
    
    public static void StartSmehToAll(){
      foreach(Egg ob in ArrEggsObjClass){
        if(!ob.isStartDie){
          ob.playAnim(EggAnimSmeh,40);
        }
      }
    }
    void mouseDown(System.Object sender){
      // Dying eggs ignore the mouse unless they are running an epidemic.
      if(isStartDie && !isEpidemAction)return;
      distMouse=getDistMouse();
      // Only eggs within 0.9 world units of the cursor become candidates for TestMouseNeast.
      if(distMouse<0.9f){
        isMouseEvent=true;
      }
    }
    void mouseUp(System.Object sender){
        if(isStartDie && !isEpidemAction)return;
        distMouse=getDistMouse();
        // A release near the egg keeps it a candidate; a release elsewhere clears it and cancels
        // any pending distance marker.
        if(distMouse<0.9f){
            isMouseEvent=true;
            return;
        }
        isMouseEvent=false;
        if(isExistsDistanceArea){
             cancelEpidemDisaster();
        }
    }
    void setMouseDownReal(){
        if(isStartDie && !isEpidemAction)return;
        isMousePress=true;
        NotificationCenter.getI.postNotification(EGG_MOUSE_DOWN,gameObject);
    }
    void setMouseUpReal(){
      // The release is posted only for the egg that received the press.
      if(isMousePress){
        isMousePress=false;
        NotificationCenter.getI.postNotification(EGG_MOUSE_UP,gameObject);
      }
    }
    /// <summary>
    /// Example: candidates at 0.4 and 0.7 from the cursor mean the 0.4 egg gets the event. Every
    /// candidate flag is cleared so each press is used once, and a release also clears press state
    /// on all eggs.
    /// </summary>
    public static void TestMouseNeast(bool isWasDown){
        float minDist=float.MaxValue;
        Egg nearestEgg=null;
        foreach(Egg ob in ArrEggsObjClass){
            if(ob.isMouseEvent){
                float dist=ob.distMouse;
                if(dist<minDist){
                    minDist=dist;
                    nearestEgg=ob;
                }
                ob.isMouseEvent=false;
            }
        }
        if(nearestEgg!=null){
            if(isWasDown){
                nearestEgg.setMouseDownReal();
            }else{
                nearestEgg.setMouseUpReal();
            }
        }
        if(!isWasDown){
            foreach(Egg ob in ArrEggsObjClass){
                ob.isMouseEvent=false;
                ob.isMousePress=false;
            }
        }
    }
    float getDistMouse(){
      Vector3 mPos=Camera.main.ScreenToWorldPoint(Input.mousePosition);
      mPos.z=0;
      return Vector3.Distance(transform.position,mPos);
    }
    /// <summary>
    /// Counts the break and announces the death after the base handling.
    /// </summary>
    public override void removeIfIsLiveFalse(){
      isDied=true;
		  base.removeIfIsLiveFalse();
      AddCountBroken();
      NotificationCenter.getI.postNotification(EGG_DIE,gameObject);
    }
	  public override void effectFromVeter(){
        if(isPause){
            return;
        }
        // A child named "perem" blocks any wind reaction.
        if(transform.Find("perem")!=null){
          return;
        }
        if(!isReactOnVeter)return;
		    base.effectFromVeter();
		    if(isInWaterNow){
			      return;
		    }
          if(isDied){
            return;
          }
          if(isInWater){
            return;
          }
		    if(isOnlyStandartReactOnVeter)return;
        // Slow spin under 120 is raised to 130·coursVeter·kVeter·1.25 (162.5 when both are 1);
        // spin over 230 is capped at 230·coursVeter; spin in between is left alone.
        float absBody= Mathf.Abs(body.angularVelocity);
        if(absBody<120){
          body.angularVelocity=130*ClassIconController.coursVeter*kVeter*1.25f;
        }else{
          if(absBody>230){
            body.angularVelocity=230*ClassIconController.coursVeter;
          }
        }
    }
    public override void onFire(ClassFire classObjfire){
      if(isPause){
        return;
      }
      base.onFire(classObjfire);
      // As the base decrements timeInFire2, the pain animation plays each time it reaches a
      // multiple of 10.
      if(timeInFire2%10==0){
          playAnim(EggAnimBol,40);
      }
      ClassLevelController.LevelController.resetTimeWaitLose();
    }
    /// <summary>
    /// Fire blackens the skeleton and reuses the dieInWater fade.
    /// </summary>
    public override void startDestroyFromFire(){
		  isStartDie=true;
      isFireing=true;
      ClassLevelController.LevelController.resetTimeWaitLose();
      tSkelet.SetActive(true);
      tSkelet.GetComponent<SpriteRenderer>().material.color= new Color(0,0,0,1);
      // Started by name so destroy can stop it with StopCoroutine("dieInWater").
      StartCoroutine("dieInWater");
    }
     public override void startDestroyFromBlow(){
       if(!isAllowDestroyFromBlow){
         return;
       }
       if(!isStartDie){
         isStartDie=true;
         createOskoloks();
       }
    }
    public override void FixedUpdate(){
        base.FixedUpdate();
        // The counter advances even while paused, before the pause check.
        pauseBeeTouch++;
        if(isPause){
          return;
        }
        if(!isStartDie && ClassWaterDisaster.IsWaterInAction){
          testDieInWater();
        }
    }
    public void stopActionWater(){
      timeInWater=0;
      timeInWaterFixed=0;
      isLockBaseAnim=false;
      isInWater=false;
      isInWaterNow=false;
    }
    void testDieInWater(){
        // The egg counts as submerged when the water top is more than 0.2 above its centre. Each
        // submerged fixed step adds one, and reaching liveInWater (170 steps by default) starts
        // the death fade; each step out of water takes one back off.
        if(ClassWaterDisaster.WaterDisaster.curUpYWater-transform.position.y>0.2f){
            isLockBaseAnim=true;
            isInWater=true;
            timeInWater++;
            if(timeInWater==liveInWater){
                isStartDie=true;
                tSkelet.SetActive(true);
                StartCoroutine("dieInWater");
            }
        }else{
          if(timeInWater>0){
            timeInWater--;
            isInWater=false;
          }
        }
        
    }
    /// <summary>
    /// Fades every "partEgg" child from alpha 1 down in 0.05 steps every 0.05 s, about 21 steps or
    /// roughly a second, using the "New Sprite" child for "eggTelo". It then removes massCircle,
    /// sets biggestCircle's density to 1.8, zeroes drag, stops collision destruction, counts the
    /// break and posts EGG_DIE.
    /// </summary>
    IEnumerator dieInWater(){
        
       int countChildren =transform.childCount;
        for(float i=1f;i>=-0.02f;i-=0.05f){
          SpriteRenderer render=null;
            for(int j=0;j<countChildren;j++){
               GameObject child=transform.GetChild(j).gameObject;
               if(child.tag=="partEgg"){
                 render=child.GetComponent<SpriteRenderer>();
                 if(child.name=="eggTelo"){
                    render=child.transform.Find("New Sprite").GetComponent<SpriteRenderer>();
                 }
                 
                 if(render!=null){
                  ClassLevelController.LevelController.resetTimeWaitLose();
                      Color colorEgg=render.material.color;
                      colorEgg.a=i;
                      render.material.color=colorEgg;
                 }
               }
            }
             yield return new WaitForSeconds (0.05f);
        }
        Destroy(massCircle);
        biggestCircle.density=1.8f;
        isAllowDestroyFromCollision=false;
        isDied=true;
        body.angularDrag=0;
        body.drag=0;
        AddCountBroken();
        NotificationCenter.getI.postNotification(EGG_DIE,gameObject);
    }
    public override void OnCollisionEnter2D(Collision2D collision) {
      base.OnCollisionEnter2D(collision);
      // Any collision resets the counter once it exceeds 1, so bee touches count at most once
      // every two fixed steps.
      if(pauseBeeTouch>1){
        pauseBeeTouch=0;
        if(collision.gameObject.tag=="bee"){
            ClassBee bee=collision.gameObject.GetComponent<ClassBee>();
            if(bee!=null && bee.curAim!=null){
              bool isNorm =(bee.curAim.gameObject==gameObject);
              // Touches count only from a bee aiming at this egg, unless this flag lets any bee
              // count.
              if(isСonsiderIfNotBeeAim){
                isNorm=true;
              }
              if(isNorm){
                currentCountBeeTouch++;
                // Example with countBeeTouch 40: the 20th touch cracks, every third touch plays
                // pain, and the 41st shatters.
                if(currentCountBeeTouch>countBeeTouch){
                  createOskoloks();
                }else{
                    if(currentCountBeeTouch%3==0 && !isStartDie){
                      playAnim(EggAnimBol,40);
                    }
                  if(currentCountBeeTouch==countBeeTouch/2){
                    setCrackFromCollision(null,0);
                  }
                }
              }

            }
           
        }
      }
    }
    public override void inWaterEnter(){
        base.inWaterEnter();
    }
    public override void inWaterExit(){
        base.inWaterExit();
    }
    
    public override void setCrackFromCollision(Collision2D collision,float force){
      // The ignored object and bees never crack the egg.
      if(ignorForCrack!=null && collision!=null && ignorForCrack==collision.gameObject)return;
      if(collision!=null && collision.gameObject!=null && collision.gameObject.tag=="bee")return;
      if(!isCrakStart){
        eggTresch.GetComponent<SpriteRenderer>().enabled=true;
        eggTresch.GetComponent<ClassBaseAnimation>().playAnimate();
        // The first crack halves the destroy threshold, for example 10 to 5, and isCrakStart keeps
        // this from repeating.
        impactToDestroy/=2;
        isCrakStart=true;
        if(!isStartDie){
            playAnim(EggAnimBol,40);
        }
      }
    }
    public override void detectDamage(Collision2D collision,bool isRepeateFromOtherObject = false) {
      if(!isDestroyStart){
        // A "ship" shatters the egg outright, whatever the force.
        if(collision.gameObject.tag=="ship"){
          createOskoloks();
        }else{
          base.detectDamage(collision,isRepeateFromOtherObject);
        }
      }
    }
   public override void createOskoloks(){
      GameObject splat=Object.Instantiate(eggSliz);
      var bounds =render.bounds;
      float halfHeight=bounds.extents.y;
      // Places the splat slightly below the egg centre, by two thirds of the egg's half-height.
      var y=transform.position.y-halfHeight/1.5f;
      ClassLevelController.LevelController.resetTimeWaitLose();
      splat.transform.position=new Vector3(transform.position.x,y,0);
      splat.transform.localScale=new Vector3(1.2f,1.2f,0);
      playSound(tresk,0.1f);
      // Marked dead before the base shatter runs.
      isDied=true;
      base.createOskoloks();
    }
    public override void setDamageFromCollision(Collision2D collision,float force){
      if(ignorForDestroy!=null && ignorForDestroy==collision.gameObject)return;
      // Ground hits can only crack the egg, unless destoryFromTagObject is "ground".
      if(collision.gameObject.tag=="ground" && destoryFromTagObject!="ground"){
         
        if(force>impactToCrack){
          setCrackFromCollision(null,0);
        }
      }else{
        if(collision.gameObject.tag!="bee"){
          base.setDamageFromCollision(collision,force);
        }else{
          if(collision.gameObject.tag=="egg" && kBreakEgg==0 && force>impactToCrack){
            setCrackFromCollision(null,0);
          }
        }
      }
    }
    public override float getForceCollideObject(Collision2D collision){
      // Example: a base force of 2 against a "stone" becomes 10 with kBreakStone 5; a multiplier
      // of 0 makes that tag harmless.
      float kForce=base.getForceCollideObject(collision);
            if(collision.gameObject.tag=="stone"){
                kForce*=kBreakStone;
            }
            if(collision.gameObject.tag=="rock"){
                kForce*=kBreakRock;
            }
            if(collision.gameObject.tag=="egg"){
                kForce*=kBreakEgg;
            }
            if(collision.gameObject.tag=="wood"){
                kForce*=kBreakWood;
            }
            if(collision.gameObject.tag=="glass"){
                kForce*=kBreakGlass;
            }
            if(collision.gameObject.tag=="ground"){
                kForce*=kCrackGround;
            }
            return kForce;
    }
    public override void destoyFromOtherObject(){
      createOskoloks();
    }
    public static int GetCountBroken(){
      return PlayerPrefs.GetInt(COUNT_BROKEN_EGGS,0);
    }
    public static void AddCountBroken(){
      // Read, increment and write back, so the saved total grows by one per call.
      int c=GetCountBroken()+1;
      PlayerPrefs.SetInt(COUNT_BROKEN_EGGS,c);
      CountBrokenForAchi++;
    }
    public override void destroy(){
      // Guarded so repeated calls do nothing.
      if(isDestroyWas){
        return;
      }
      isDied=true;
      NotificationCenter.getI.removeCallback(ClassLevelController.EVENT_MOUSE_DOWN,mouseDown);
      NotificationCenter.getI.removeCallback(ClassLevelController.EVENT_MOUSE_UP,mouseUp);
      // Stops a running fade so it cannot post EGG_DIE after destruction.
      StopCoroutine("dieInWater");
      isStartDie=true;
      ArrEggsObjClass.Remove(this);
       base.destroy();
    }
}
