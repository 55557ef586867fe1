/*
 * A shop icon holding an index and a cost, with an empty virtual pointer-up handler that
 * subclasses can override.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClassIconButSliderShop : MonoBehaviour, IPointerUpHandler {


   public int numIcon;
   public int realCost;




   public virtual void OnPointerUp (PointerEventData eventData) {


   }

   void Start () {

   }




   void Update () {

   }
}
