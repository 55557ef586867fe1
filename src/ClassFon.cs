/*
 * A component with empty Start and Update, so it has no behaviour.
 */
using UnityEngine;

public class ClassFon : MonoBehaviour {





   void Start () {


   }





   void Update () {

   }
}
