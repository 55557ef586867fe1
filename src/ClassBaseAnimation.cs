/*
 * Wraps an Animator so a clip can be paused, resumed or frozen on a 1-based frame. Start caches
 * the Animator and freezes it at speed 0.
 */
using UnityEngine;

public class ClassBaseAnimation : MonoBehaviour {

    public Animator anim;
    
     private float lastAnimLengh;
     public bool isHideIfSettingNoText;
   public virtual void Start(){
    anim=GetComponent<Animator>();
    stopAnimate();
      if (isHideIfSettingNoText && ClassFlags.IsNoText) gameObject.SetActive(false);
   }

   private string lastNameAnim="";

   /// <summary>
   /// getAnimLengh returns frames at 60 per second, so a 0.5 s clip has 30 frames, and frame 16
   /// plays at normalized time 15/30 = 0.5. An unmatched clip name gives a length of 0.
   /// </summary>
   public void gotoAndStop(string nameAnim, int numFrame)
    {
        float lengh = getAnimLengh(nameAnim);
        float norIndex = 1f / lengh * (numFrame - 1);
        anim.Play(nameAnim, 0, norIndex);
        anim.speed = 0;
    }

    public virtual void playAnimate()
    {
        anim.speed = 1;
    }    
    
    public virtual void stopAnimate()
    {
        anim.speed = 0;
    }

    public float getAnimLengh(string nameAnim)
    {
      RuntimeAnimatorController ac = anim.runtimeAnimatorController;
      
        lastAnimLengh=0;
        for (int i = 0; i < ac.animationClips.Length; i++)
        {
            if (ac.animationClips[i].name == nameAnim)
            {
                lastAnimLengh = ac.animationClips[i].length*60f;
            }
        }

      return lastAnimLengh;
    }
}
