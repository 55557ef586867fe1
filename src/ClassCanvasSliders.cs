/*
 * Assigns the main camera to this object's Canvas in Awake.
 */
using UnityEngine;

public class ClassCanvasSliders : MonoBehaviour {

   void Start () {

   }

   void Awake () {
      GetComponent<Canvas>().worldCamera = Camera.main;
   }
}
