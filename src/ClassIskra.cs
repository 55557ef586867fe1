/*
 * Destroys the game object this component sits on when stopAnimate is called.
 */
using UnityEngine;
using DG.Tweening;

public class ClassIskra : MonoBehaviour
{
    public void stopAnimate()
    {
       
        Destroy(gameObject);
    }

   
}
