/*
 * A component with empty Start and Update, so it does nothing.
 */
using UnityEngine;

public class ClassCamera1 : MonoBehaviour {





   void Start () {


   }




   void Update () {

   }
}
