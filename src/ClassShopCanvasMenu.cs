/*
 * The menu button notifies the shop scroll, then fades back to AutoFade.NameLastLevel.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ClassShopCanvasMenu : MonoBehaviour {
    void Start () {
	
	}
	
    public void onClickMenu() {
        ClassShopScroll.ShopScroll.clickOnIconBut();
        AutoFade.LoadLevel(AutoFade.NameLastLevel, 0.3f, 0.3f, Color.black, true, true);
    }
}
