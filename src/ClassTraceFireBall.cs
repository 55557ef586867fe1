/*
 * Keeps every fire-ball trace in a static list so that DestroyAll can remove them together. Each
 * instance adds itself in Start and removes itself in OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClassTraceFireBall : MonoBehaviour
{
    private static ArrayList arrTraceFireBall = new ArrayList();

    void Start ()
    {

        arrTraceFireBall.Add(this);

    }

    public static void DestroyAll()
    {
        foreach (ClassTraceFireBall objTr in arrTraceFireBall) {
            // Destroy is deferred to the end of the frame, so OnDestroy does not alter the list
            // during this loop.
            DestroyObject(objTr.gameObject);    
        }
    }

    public void stopAnim()
    {
        
        DestroyObject(gameObject);
    }

    void OnDestroy()
    {
        arrTraceFireBall.Remove(this);    
    }


}
