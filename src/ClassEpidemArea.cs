/*
 * Marks an infection zone that follows its owning egg's tSkelet each frame, with z forced to 0. It
 * fades out once that egg reference becomes null or startHide is called. Any object with an Egg
 * component whose collider stays inside the trigger is passed to that egg's setInEpidemArea.
 */
using UnityEngine;
using DG.Tweening;

public class ClassEpidemArea : ClassBaseGameObject
{
	public EggEpidem eggParentObjectClass;
	int timeActionEpidemia=0;
	bool isStartHide=false;
	public override void Update(){
		base.Update();
		if(!isStartHide){
			if(eggParentObjectClass!=null){
				Vector3 posEgg= eggParentObjectClass.tSkelet.transform.position;
				Vector3 newPos =new Vector3(posEgg.x,posEgg.y,0);
				transform.position=newPos;
			}else{
				startHide();
				
			}
	   }
	  
	}
	public void startHide(){
		isStartHide=true;
		startAlphaTo0(true,0.05f);
	}
	void OnTriggerStay2D(Collider2D other)
	{
	  GameObject ob=other.gameObject;
      if(ob.GetComponent<Egg>()!=null){
        ob.GetComponent<Egg>().setInEpidemArea(other);
      }
	}  
}
