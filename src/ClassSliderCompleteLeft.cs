/*
 * Left-hand variant of the completion side panel: it enters from off the left edge and starts its
 * timer at -10. So its reveal steps at timer values 2 and 30 come 12 frames after those of the
 * right panel.
 */
using UnityEngine;
using UnityEngine.UI;


public class ClassSliderCompleteLeft : ClassSliderCompleteRight {
  
    public Button butGooglePlay;
    public Button butAppStore;

    public override void Start () {
        base.Start();

        timerStart = -10;

        if (ClassGameManager.IsBoughtNoAds()) {
            this.gameObject.SetActive(false);
            return;
        }

        // Also hidden when the see-ads flag is off or the level number is below 4.
        this.gameObject.SetActive(ClassFlags.IsShowButtonsSeeAds);
        
        if (ClassLevelController.NumLevel < 4) {
            this.gameObject.SetActive(false);
        }
    }

    public override Vector3 getPointOutOfScreen() {
        // Off-screen x is minus the panel width divided by 100.
        return new Vector3(-(GetComponent<RectTransform>().rect.size.x / 100 ), transform.position.y, transform.position.z);
    }

    public override void Update() {
        base.Update();
    }

    public override void destroy() {
        base.destroy();
    }

}
