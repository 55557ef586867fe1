/*
 * Logs a message when clicked. Its other methods are empty.
 */
using UnityEngine;

public class ClassFonGame : MonoBehaviour {





   void Start () {

   }




   void Update () {

   }



   public void OnMouseDown() {
      print ("ClassFonGame OnMouseDown");

   }


}
