/*
 * Credits menu slider that only runs its base Start and Update.
 */
using UnityEngine.UI;

public class ClassSliderCredits : ClassBaseMenuSlider {

    public override void Start () {
        base.Start();	
	}

    public override void Update() {
        base.Update();
    }

}
