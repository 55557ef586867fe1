/*
 * Handles single touches on a UI button. OnMouseDown either posts nameEvent+BUTTON_DOWN and
 * BUTTON_DOWN through NotificationCenter, or, once waitClickEvent has named a receiver, sends that
 * receiver the stored method name instead. The static IsMouseDown is shared by every button: it is
 * set on pointer down or select and cleared on pointer up. The startAlpha methods fade bImage in
 * or out over several frames and can destroy the object afterwards.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ClassBaseButton : MonoBehaviour, ISelectHandler, IPointerUpHandler, IPointerDownHandler  //--класс для обработки событий нажатия и опускания кнопок для ОДИНОЧНЫХ ТАЧЕЙ
{
   public string nameEvent="";
   public bool isOnlyOneTouth;
   protected bool isLock;
   public static string BUTTON_DOWN="BUTTON_DOWN";
   public static string BUTTON_UP="BUTTON_UP";

   private GameObject objectReceiveEvent;
   private string nameFucntion;
   public static bool IsMouseDown=false;
   public Image bImage;
     public bool isHideIfSettingNoText;



   public virtual void Start()  //при старте
    {
        if (isHideIfSettingNoText && ClassFlags.IsNoText) gameObject.SetActive(false);
    }

    public virtual void OnPointerUp(PointerEventData eventData)
    {
      IsMouseDown=false;
    }

   public void OnPointerDown(PointerEventData eventData)
    {
      IsMouseDown=true;
    }

    public void OnSelect(BaseEventData eventData)
    {
      IsMouseDown = true;
      NotificationCenter.getI.postNotification(BUTTON_DOWN, gameObject);
    }

    public void waitClickEvent(GameObject gameObject, string _nameFucntion)
    {
      objectReceiveEvent=gameObject;
      nameFucntion=_nameFucntion;
    }

    public void setIsLock(bool isValueLock)
    {
      isLock=isValueLock;
    }
    public virtual void OnMouseDown()     //КЛИК ПО КНОПКЕ
    {
      if(isLock) return;

      if(objectReceiveEvent==null){
        NotificationCenter.getI.postNotification(nameEvent+BUTTON_DOWN, gameObject);
        NotificationCenter.getI.postNotification(BUTTON_DOWN, gameObject);
      }else{
      objectReceiveEvent.SendMessage(nameFucntion);
      }

      // With isOnlyOneTouth set, the button locks after its first accepted click and ignores later
      // ones until setIsLock(false) is called.
      isLock= isOnlyOneTouth;
    }

   public void startAlphaTo0(bool isDestory=true,float step=0.08f)
    {
        // Coroutines cannot start on an inactive object, so the fade is skipped when the object
        // itself is inactive.
        if (gameObject.activeSelf) StartCoroutine(setAlpha0(isDestory, step));
    }
   public IEnumerator setAlpha0(bool isDestory=true,float step=0.08f)
    {
        float t=1;

         // With the default step of 0.08, alpha goes 1, 0.92 … 0.04 over 13 frames, and then
         // endActionAlpha0 pins it to exactly 0.
         while (t>=0)
        {
            Color c=bImage.color;
            c.a=t;
            bImage.color=c;
            yield return new WaitForEndOfFrame();
            t-=step;
        }

        endActionAlpha0();
        if(isDestory)Destroy(gameObject);
        
    }
    public virtual void endActionAlpha0()
    {
        Color c=bImage.color;
        c.a=0;
        bImage.color=c;

        StopCoroutine(setAlpha0());
    }

      public void startAlphaTo1(bool isDestory=true,float step=0.08f)
    {
        if (gameObject.activeSelf) StartCoroutine(setAlpha1(isDestory, step));
    }
   public IEnumerator setAlpha1(bool isDestory=true,float step=0.08f)
    {
        float t=0;

         // Mirrors the fade-out: with the default step, the last value set inside the loop is
         // 0.96, so endActionAlpha1 pins alpha to exactly 1.
         while (t<=1)
        {
            Color c=bImage.color;
            c.a=t;
            bImage.color=c;
            yield return new WaitForEndOfFrame();
            t+=step;
        }

        endActionAlpha1();
        if(isDestory)Destroy(gameObject);
    }
    public virtual void endActionAlpha1()
    {
        Color c=bImage.color;
        c.a=1;
        bImage.color=c;

        StopCoroutine(setAlpha0());
    }

}
