/*
 * Breakable glass that plays crack sounds on its first crack and rotates through break sounds when
 * it shatters. Collision force from the base class is scaled by a per-tag multiplier, bees never
 * cause damage, and the ignorForDestroy object can hit it without destroying it. Start adds its
 * own AudioSource and hands the crack and destroy thresholds to createOwnPhysicParam.
 */
using UnityEngine;

public class ClassGlass : ClassDestroyObjects {
    public float baseImpactToDestroy=15;
    public float baseImpactToCrack=10;
    public float breakEgg=1;
    public float breakStone=5;
    public float breakShip=10;
    public float breakGround=1;
    public GameObject ignorForDestroy;
    
    public override void Start(){
      base.Start();
      audioSource = gameObject.AddComponent<AudioSource>();
      createOwnPhysicParam(baseImpactToCrack,baseImpactToDestroy);
    }
    public override void detectDamage(Collision2D collision,bool isRepeateFromOtherObject = false){
      if(collision.gameObject.tag!="bee"){
        base.detectDamage(collision,isRepeateFromOtherObject);
     }
    }
    public override void setCrackFromCollision(Collision2D collision,float force){
      // Sounds play only while no crack has been registered yet, before the base call handles the
      // crack.
      if(!isCrakStart){
        // Integer Random.Range excludes the upper bound, so values run 1 to 9 and 6 to 9 pass: a 4
        // in 9 chance of clip 1 instead of clip 0, then a separate 4 in 9 chance of adding clip 2.
        if(Random.Range(1,10)>5){
          Sound.Play(audioSource, arrTresk[1], 1f, false, false, true);
        }else{
          Sound.Play(audioSource, arrTresk[0], 1f, false, false, true);
        }
        if(Random.Range(1,10)>5){
          Sound.Play(audioSource, arrTresk[2], 1f, false, false, true);
        }
      }
      base.setCrackFromCollision(collision,force);
    }
    /// <summary>
    /// Shared by every glass instance, it counts 1 to 5 and wraps, so consecutive breaks rotate
    /// through arrBreak, which needs at least five clips.
    /// </summary>
    static int NumSound=0;
    public AudioClip[] arrTresk;
    public AudioClip[] arrBreak;
    public override void createOskoloks(){
      NumSound++;
      if(NumSound>5){
        NumSound=1;
      }
      ClassLevelController.LevelController.playSound(arrBreak[NumSound-1],1);
      base.createOskoloks();
    }
    [HideInInspector]
    public AudioSource audioSource;
    float lastF=0;
    /// <summary>
    /// Example: a base force of 2 from a "stone" becomes 10 with breakStone 5; tags not listed keep
    /// the base value.
    /// </summary>
    public override float getForceCollideObject(Collision2D collision){
            float kForce=base.getForceCollideObject(collision);
            if(collision.gameObject.tag=="ship"){
                kForce*=breakShip;
            }
            
            if(collision.gameObject.tag=="egg"){
                kForce*=breakEgg;
            }
            if(collision.gameObject.tag=="stone"){
                kForce*=breakStone;
            }
            if(collision.gameObject.tag=="ground"){
                kForce*=breakGround;
            }
            return kForce;
    }
    public override void setDamageFromCollision(Collision2D collision,float force){
      if(ignorForDestroy!=null && ignorForDestroy==collision.gameObject)return;
      base.setDamageFromCollision(collision,force);  
    }    
}
