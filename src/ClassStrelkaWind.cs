/*
 * Holds the STRELKA_SELECTED message name and otherwise behaves as ClassBaseGameObject.
 */
using UnityEngine;

public class ClassStrelkaWind : ClassBaseGameObject
{
    public static string STRELKA_SELECTED = "STRELKA_SELECTED";

    //var
   int cours;

    //Override

    public override void Start()
    {
        base.Start();
    }
}
