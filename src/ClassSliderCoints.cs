/*
 * Coin purchase panel. It shows connection status and sends a tapped coin pack to
 * Purchaser.ObjectPurchaser after a short frame delay behind a "processing..." dialog. Its
 * IStoreListener callbacks only log, and ProcessPurchase always returns Complete. Results arrive
 * through the public purchaser methods: success adds the pack's coins, posts a PurchaserHappened
 * notification, closes the dialog and plays a sound; failure closes the dialog with a fail sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;
using UnityEngine.Analytics;
using UnityEngine.Purchasing;

public class ClassSliderCoints : MonoBehaviour, IStoreListener {

    public static ClassSliderCoints SliderCoints;
    public static string PurchaserHappened = "PurchaserHappened";
    public Text textConnecting;

    public AudioClip soundPurhOk;
    public AudioClip soundMoneyOk;
    public AudioClip soundSliderFail;
    public AudioClip soundPurchFalse;
    [HideInInspector]
    public AudioSource audioSours;
    /// <summary>
    /// The product id chosen by the last icon tap, read when the delayed buy fires.
    /// </summary>
    private int n;
    private string idProduct;

    private bool isStartPutch;
    /// <summary>
    /// Frames counted since the tap; the buy fires when it reaches 50.
    /// </summary>
    private int timeWaitPurch;

    void Start() {
        SliderCoints = this;

        audioSours = gameObject.AddComponent<AudioSource>();
        print("ClassSliderCoints Start ");
        // testConnected runs in Awake, in Start and again one fixed step later, so the text
        // reflects store state that changes during startup.
        this.testConnected();
        StartCoroutine(waitStart());
    }

    void Awake() {
        print("ClassSliderCoints Awake");
        this.testConnected();
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions) {
        Debug.Log("ClassSliderCoints OnInitialized Available items:");
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e) { 
        Debug.Log("ClassSliderCoints Purchase OK: " + e.purchasedProduct.definition.id);
        Debug.Log("ClassSliderCoints Receipt: " + e.purchasedProduct.receipt);
        // Complete marks the purchase finished for Unity IAP; coins are not added here.
        return PurchaseProcessingResult.Complete;
    }

    public void OnInitializeFailed(InitializationFailureReason error) {
        Debug.Log("ClassSliderCoints Billing failed to initialize!");
    }

    public void OnPurchaseFailed(Product item, PurchaseFailureReason r) {
        Debug.Log("ClassSliderCoints Purchase failed: " + item.definition.id);
        Debug.Log(r);
    }

    private void OnTransactionsRestored(bool success) {
        Debug.Log("ClassSliderCoints Transactions restored.");
    }

    private void OnDeferred(Product item) {
        Debug.Log("ClassSliderCoints Purchase deferred: " + item.definition.id);
    }

    IEnumerator waitStart() {
        yield return new WaitForFixedUpdate();
        this.testConnected();
    }

    /// <summary>
    /// Shows "Connecting..." first; failure swaps the text, and a ready store hides it. Failure is
    /// checked first, so it wins if both flags are set.
    /// </summary>
    public void testConnected() {
        textConnecting.text = ClassLocalizeText.GetText("Connecting...");
        textConnecting.gameObject.SetActive(true);

        print("ClassSliderCoints testConnected");
        if (Purchaser.IsInitializedFailed) {
            textConnecting.text = ClassLocalizeText.GetText("Connection Failed");
        }
        else if (Purchaser.IsInitialized) {
            textConnecting.gameObject.SetActive(false);
        }

        ClassIconSliderCoints.TestConnectedAll();
    }

    public void clickIconCoints(ClassIconSliderCoints iconConts) {
        // A click that ends a drag of the shop panel does not start a purchase.
        if (ClassShopScroll.IsWasMove) return;

        idProduct = iconConts.idProduct;
        ClassSliderYesNoMain.Show(ClassLocalizeText.GetText("processing..."), false, false, true, 0, 30);
        isStartPutch = true;
        timeWaitPurch = 0;
        ClassShopScroll.ShopScroll.clickOnIconSlider();
    }

    void Update() {
        if (isStartPutch) {
            timeWaitPurch++;
            // Frame-based, so the wait before buying depends on frame rate; the flag is cleared so
            // each tap buys once.
            if (timeWaitPurch == 50) {
                timeWaitPurch = 0;
                isStartPutch = false;
                Purchaser.ObjectPurchaser.buyProductByID(idProduct);
            }
        }
    }

    #region внешний мир

    public void purchaserHasConnected() {
        print("ClassSliderCoints purchaserHasConnected Подключение к магазину произошло!!");

        // Only re-centres icons when the shop is showing the coins tab.
        if (ClassShopScroll.ShopScroll.nameOpenMode == ClassShopScroll.COINTS) {
            //так нуно
            ClassShopScroll.ShopScroll.findNeedsIcon();
        }

        textConnecting.text = "";
        ClassIconSliderCoints.OpenAllIcons();
    }

    public void purchaserInitializeFailed() {
        print("ClassSliderCoints Ошибка подключения");
        textConnecting.text = ClassLocalizeText.GetText("Connection Failed");

        ClassSliderYesNoMain.Close();
        Sound.Play(audioSours, soundSliderFail);
    }

    public void purchaserBuySuxses(string idProduct) {
        // Coin count is looked up from the product id passed in, not from the stored idProduct.
        int count = ClassIconSliderCoints.GetCountCoinsById(idProduct);

        ClassCoins.Instance.addCoins(count);
        NotificationCenter.getI.postNotification(PurchaserHappened, this);

        textConnecting.text = "";
        ClassSliderYesNoMain.Close();
        Sound.Play(audioSours, soundMoneyOk);
    }

    public void purchaserBuyFailed() {
        ClassSliderYesNoMain.Close();
        Sound.Play(audioSours, soundPurchFalse);
    }

    #endregion

    void OnDestory() {
        SliderCoints = null;
    }

}
