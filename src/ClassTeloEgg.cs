/*
 * Sets nameAnim to "telo" before base.Start, so the base reads that value.
 */
using UnityEngine;

public class ClassTeloEgg : ClassPartEgg
{
    override public void Start()
    {
        nameAnim = "telo";
        base.Start();
    }
}
