/*
 * Hooks the attached UI Button to call the level controller's RESET and log a message, and removes
 * every listener on destroy.
 */
using UnityEngine;

using UnityEngine.UI;
public class ClassBtnReset : MonoBehaviour {

   Button reset;

   void Start ()
   {
      reset = GetComponent<Button>();

      reset.onClick.AddListener(() => {OnMouseDown();});
   }

   void OnMouseDown() {
      ClassLevelController.LevelController.RESET();

      print ("ClassBtnReset OnMouseDown");
   }

   void OnDestroy ()
   {
      print ("ClassBtnReset OnDestroy");
      // Без этой строки может произойти утечка памяти!
      reset.onClick.RemoveAllListeners ();
   }

}
