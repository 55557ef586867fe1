/*
 * Oil object that, on destruction, spawns a fire prefab at the top edge of its box collider and
 * shakes the camera at the middle of its animation. Start sets both thresholds very high, disables
 * blow impulses and records the start position, which can be used instead of the current position
 * for the fire.
 */
using UnityEngine;
using DG.Tweening;
public class ClassMaslo : ClassDestroyObjects {
    public GameObject fire;
    public bool isFireStateInStartPos;
    public override void Start(){
      base.Start();
      // 99999 is passed as both the crack and the destroy threshold.
      createOwnPhysicParam(99999,99999);
      timeInFire2=200;
      isAllowImpFromBlow=false;
      startPos= transform.position;
    }
    Vector3 startPos;
    public override void OnMiddleAnimation(){
      base.OnMiddleAnimation();
      
      // The shake starts only if the camera is not already tweening, so repeated triggers do not
      // stack shakes.
      if(!(DOTween.IsTweening(Camera.main.transform,false))){
        Camera.main.transform.DOShakePosition(1.1f,0.45f,12,45f,false,true);
      }
    }
    public override void createOskoloks(){
			base.createOskoloks();
	 
			GameObject f = Object.Instantiate(fire,transform.position, Quaternion.identity);
			
			BoxCollider2D boxColider=GetComponent<BoxCollider2D>();
			float dH=boxColider.size.y;
			Vector3 posit=transform.position;
			// Example: collider height 2 and y 3 put the fire at y 4, using either the current or
			// the recorded start position.
			if(!isFireStateInStartPos){
				posit=transform.position;
				float y=posit.y+dH/2;
				f.transform.position=new Vector3(posit.x,y,0);
			}else{
				posit=startPos;
				float y=posit.y+dH/2;
				f.transform.position=new Vector3(posit.x,y,0);
			}
			
    }
	public override void startBlowAndDesroy(float kForce=1){
		// The caller's kForce is ignored and 0 is always passed on.
		base.startBlowAndDesroy(0);
	}
	public override void destroy(){
			base.destroy();
	}
}
