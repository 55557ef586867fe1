/*
 * Drives the remove-ads shop page. Tapping an icon, or calling startRestore, shows a processing
 * dialog and arms a counter; 50 Update frames later, Update asks Purchaser to buy or restore. Of
 * the purchaser* methods, the success and failure ones close the dialog, and
 * PurchaserBuySuxsesStatic records the remove_ads purchase in PlayerPrefs. The IStoreListener
 * callbacks here only log, and ProcessPurchase marks every purchase Complete.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class ClassSliderRemoveAds : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Set in Start and cleared in OnDestroy, so it is null before Start and after the page is
    /// destroyed.
    /// </summary>
    public static ClassSliderRemoveAds SliderRemoveAds;

    string idProduct;
    bool isStartPutch;
    int timeWaitPurch;

    bool isStartRestore;
    int timeWaitRestore;

    private void Start()
    {
        SliderRemoveAds = this;
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("+ClassSliderCoints OnInitialized Available items:");
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        Debug.Log("+ClassSliderCoints Purchase OK: " + e.purchasedProduct.definition.id);
        Debug.Log("+ClassSliderCoints Receipt: " + e.purchasedProduct.receipt);

        // Complete tells Unity IAP that the purchase needs no further processing, so it is not
        // delivered again.
        return PurchaseProcessingResult.Complete;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("+ClassSliderCoints Billing failed to initialize!");
    }

    public void OnPurchaseFailed(Product item, PurchaseFailureReason r)
    {
        Debug.Log("+ClassSliderCoints Purchase failed: " + item.definition.id);
        Debug.Log(r);
    }

    void OnTransactionsRestored(bool success)
    {
        Debug.Log("+ClassSliderCoints Transactions restored.");
    }

    void OnDeferred(Product item)
    {
        Debug.Log("+ClassSliderCoints Purchase deferred: " + item.definition.id);
    }

    public void clickIconRemoveAds(ClassIconSliderRemoveads iconRemoveAds)
    {
        if (ClassShopScroll.IsWasMove) return;
        print("ClassSliderRemoveAds clickIconRemoveAds " + iconRemoveAds.numIcon);
        idProduct = iconRemoveAds.idProduct;

        ClassSliderYesNoMain.Show(ClassLocalizeText.GetText("processing..."), false, false, true);

        // Update picks this up; the id is kept so that the delayed call buys the icon that was
        // tapped.
        isStartPutch = true;
        timeWaitPurch = 0;

        ClassShopScroll.ShopScroll.clickOnIconSlider();
    }

    public void startRestore()
    {
        // Works like a purchase, except the dialog also gets 45, and after 50 frames Update calls
        // RestorePurchases.
        ClassSliderYesNoMain.Show(ClassLocalizeText.GetText("processing..."), false, false, true, 45);
        timeWaitRestore = 0;
        isStartRestore = true;
    }

    void Update()
    {
        if(isStartPutch)
        {
            timeWaitPurch++;
            // The store call comes 50 frames after the dialog is shown; both the flag and the
            // counter reset, so the call fires once.
            if(timeWaitPurch == 50)
            {
                timeWaitPurch = 0;
                isStartPutch = false;
                print("ClassSliderRemoveAds buyProductByID " + idProduct);
                Purchaser.ObjectPurchaser.buyProductByID(idProduct);
            }
        }
        if (isStartRestore)
        {
            timeWaitRestore++;
            if (timeWaitRestore == 50)
            {
                timeWaitRestore = 0;
                isStartRestore = false;
                print("ClassSliderRemoveAds Restore... ");
                Purchaser.ObjectPurchaser.RestorePurchases();
            }
        }

    }

    public void purchaserHasConnected()
    {
        print("ClassSliderRemoveads purchaserHasConnected Подключение к магазину произошло!!");

        // Icons are opened only when the shop is showing this page's mode.
        if (ClassShopScroll.ShopScroll.nameOpenMode == ClassShopScroll.REMOVEADS)
        {
            ClassIconSliderRemoveads.OpenAllIcons();

        }
    }
    public void purchaserInitializeFailed()
    {
        print("ClassSliderRemoveads Ошибка подключения");
        ClassSliderYesNoMain.Close();
    }
    public void purchaserBuySuxses(string idProduct)
    {
        print("ClassSliderRemoveads purchaserBuySuxses!!! idProduct=" + idProduct);
        ClassIconSliderRemoveads.PurchaserBuySuxses(idProduct);
        ClassSliderYesNoMain.Close();
    }

    public void purchaserBuyFailed()
    {
        print("ClassSliderRemoveads purchaserBuyFailed");
        ClassSliderYesNoMain.Close();
    }

    public static void PurchaserBuySuxsesStatic(string idProduct)
    {
        print("1 ClassSliderRemoveads PurchaserBuySuxsesStatic idProduct=" + idProduct);
        // Only the remove_ads id is persisted; other ids are logged and dropped. The method is
        // static, so it works with no page instance.
        if (idProduct == "remove_ads")
        {
            print("2 ClassSliderRemoveads PurchaserBuySuxsesStatic!!!");
            PlayerPrefs.SetInt(ClassIconSliderRemoveads.NAME_REMOVEADS + ClassIconSliderRemoveads.IS_BUY, 1);
        }
    }

    void OnDestroy()
    {
        SliderRemoveAds = null;
    }

}
