/*
 * Base for scene objects: holds physics tuning values and the Rigidbody2D, counts fire exposure
 * down, and pushes the body away from blasts. Subclasses override the fire and blow hooks.
 */
using UnityEngine;

public class ClassStaticObjects : ClassBaseGameObject {
	public float ownFriction;
	public float ownBounciness;
	public float impactToDestroy;
	public float impactToCrack;
	
	
	public float timeWaitDestroy=0.1f;
	public int timeInFire2=100;
	public float koefImpFromBlow=1;
	public bool isAllowImpFromBlow=true;
	[HideInInspector]
	public  int waitStartFirstToSleep=0;
	public bool isRealDynamicBody=false;
	[HideInInspector]
	public  Rigidbody2D body;
	
	public override void Start(){
		base.Start();
		body = GetComponent<Rigidbody2D>();
	    
	}
	public virtual void FixedUpdate() {
  
	}
	public virtual void onFireBlow(ClassBlowFire classObjfireBlow){
		
	}
	public virtual void onFire(ClassFire classObjfire){
		if(isPause){
			return;
		}
		// Each unpaused call uses up one unit of fire time; subclasses react to the remaining
		// value.
		timeInFire2--;
		
	}
	public virtual void onBlow(Vector3 posBlow,float kForce=1){
      if(isAllowImpFromBlow){
		Vector2 posVector= transform.position;
	  
        // The offset is not normalised, so the push grows with distance. Example: mass 2, kForce
        // 1, koefImpFromBlow 1 gives force 10, and an object 0.5 right of the blast gets an x
        // impulse of 5.
        float force =5*body.mass*kForce*koefImpFromBlow;
        Vector2 impulse=new Vector2((posVector.x - posBlow.x)*force,(posVector.y - posBlow.y)*force);
		
		body.AddForce(impulse,ForceMode2D.Impulse);
      }
	
	}
}
