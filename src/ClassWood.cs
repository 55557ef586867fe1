/*
 * Wooden object that chars when set on fire instead of breaking at once, then shatters if fire
 * destruction is allowed. Charred wood throws its shards with much smaller impulse and rotation
 * ranges, bees never damage it, and breaking plays soundBreak at half volume.
 */
using UnityEngine;

public class ClassWood : ClassDestroyObjects {
    public float baseImpactToDestroy;
    public float baseImpactToCrack;
    bool isBlack=false;
    
    public AudioClip soundBreak;
    public override void Start() {
        base.Start();
        createOwnPhysicParam(baseImpactToCrack, baseImpactToDestroy);
    }
    /// <summary>
    /// Fire starts the blackening; breaking waits for endActionBlack.
    /// </summary>
    public override void startDestroyFromFire(){
      startToBlack(0.2f,0.01f);
    }
    public override void endActionBlack(){
      // Set before shattering so getImpForOskoloks and getRotationForOskoloks already return the
      // charred ranges.
      isBlack=true;
      if(isAllowDestroyFromFire)
        createOskoloks();
    }
  public override Vector2 getImpForOskoloks(){
    // Charred shards get ranges roughly eight times smaller than intact ones.
    if(isBlack)return new Vector2(0.2f,0.3f);
    return new Vector2(1.6f,2.1f);
  }
    public override void detectDamage(Collision2D collision,bool isRepeateFromOtherObject = false){
      if(collision.gameObject.tag!="bee"){
        base.detectDamage(collision,isRepeateFromOtherObject);
     }
    }
    public override void createOskoloks(){
      ClassLevelController.LevelController.playSound(soundBreak,0.5f);
      base.createOskoloks();
    }
  public override Vector2 getRotationForOskoloks(){
    if(isBlack)return new Vector2(0.01f,0.02f);
    return new Vector2(0.2f,0.5f);
  }
}
