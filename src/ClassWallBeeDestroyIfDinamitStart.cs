/*
 * Sets isLive to false once the linked dynamite's isDestroyStart flag is set. If no dynamite, or
 * no ClassDymanit on it, is assigned, it never does.
 */
using UnityEngine;

public class ClassWallBeeDestroyIfDinamitStart : ClassBaseGameObject
{
    public GameObject dinamit;
    private ClassDymanit dinamitObj;

    override public void Start()
    {
        base.Start();
        if (dinamit != null) {
            dinamitObj = dinamit.GetComponent<ClassDymanit>();   
        }
    }

    override public void Update()
    {
        base.Update();
        if (dinamitObj!=null &&  dinamitObj.isDestroyStart) {
            isLive = false;
        }

    }
}
