/*
 * Builds the shop scene by hand for each test and drives its coins, ad-removal and wardrobe panels
 * through pointer events and button clicks. Each test then checks balances, saved preferences and
 * dialog text. OpenShop stores the requested mode in PlayerPrefs before the scene opens. It then
 * wires the shop, its panels, their icons, a balance label and a Purchaser into new GameObjects,
 * and keeps references in fields so tests can act on them later. Tests step frames or seconds
 * between actions because store connection, dialogs and balance changes show up only after time
 * passes.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>J19: buying coins; J20: removing ads; J21: the wardrobe.</summary>
public class ShopTests : GameTest
{
    /// <summary>
    /// These references are assigned inside the OpenShop scene builder, so they stay null until
    /// Host.Open has run it.
    /// </summary>
    ClassShopScroll shop;
    ClassSliderCoints coins;
    ClassIconSliderCoints coinIcon;
    ClassIconSliderRemoveads noAdsIcon;
    /// <summary>
    /// Index n-1 holds icon number n, so costumes[1] is icon 2, which costs 1000 coins.
    /// </summary>
    ClassIconSliderWardrobe[] costumes = new ClassIconSliderWardrobe[3];
    /// <summary>
    /// ClassBuyCoins writes the coin count here, and tests compare it with strings such as "0" and
    /// "7500".
    /// </summary>
    Text balance;

    /// <summary>
    /// Returns a named child carrying an Image, an "Image" grandchild with its own Image, and a
    /// Button; the Button is returned so callers can store it in shop fields.
    /// </summary>
    static Button ModeButton(GameObject parent, string name)
    {
        GameObject button = Child(parent, name);
        button.AddComponent<Image>();
        Child(button, "Image").AddComponent<Image>();
        return button.AddComponent<Button>();
    }

    /// <summary>
    /// Creates an icon tagged sliderButShop with four named children; the tests later look up
    /// "imageBuy" and "picGalIconWardrobe" by name.
    /// </summary>
    static GameObject ShopIcon(GameObject panel, string name, int number, int cost)
    {
        GameObject icon = Child(panel, name);
        icon.tag = "sliderButShop";
        // Spaces icons three units apart along x: number 1 sits at 0 and number 3 at 6.
        icon.transform.position = new Vector3(number * 3 - 3, 0, 0);
        foreach (string part in new[] { "imageBuy", "picGalIconWardrobe", "imagePrice", "Image" }) Child(icon, part);
        return icon;
    }

    void OpenShop(string mode)
    {
        // The mode is saved before opening, so it is already in PlayerPrefs when the scene's
        // objects start.
        PlayerPrefs.SetString(ClassShopScroll.PREFS_NAME_OPEN, mode);
        Host.Open("Shop", () =>
        {
            MainCamera();
            GameObject root = new GameObject("shop");
            root.AddComponent<BoxCollider2D>();
            shop = root.AddComponent<ClassShopScroll>();
            shop.textConnecting = Child(root, "connecting").AddComponent<Text>();
            shop.debugConsol = Child(root, "debug").AddComponent<Text>();
            shop.butCoints = ModeButton(root, "butCoints");
            shop.butWardRobe = ModeButton(root, "butWardrobe");
            shop.butRemoveAds = ModeButton(root, "butRemoveAds");
            // Only the remove-ads button gets a listener, so onClick.Invoke in the remove-ads test
            // reaches clickRemoveAds, while the wardrobe test calls clickWardrobe directly.
            shop.butRemoveAds.onClick.AddListener(shop.clickRemoveAds);
            shop.butRestore = ModeButton(root, "butRestore");

            shop.movePanelCoints = Child(root, "coins");
            coins = shop.movePanelCoints.AddComponent<ClassSliderCoints>();
            coins.textConnecting = Child(shop.movePanelCoints, "connecting").AddComponent<Text>();
            // Icon number 3 sells the 7500-coin product; the test expects the store price "$0.99"
            // in its cost text, not the coin amount.
            GameObject icon = ShopIcon(shop.movePanelCoints, "icon7500", 3, 7500);
            coinIcon = icon.AddComponent<ClassIconSliderCoints>();
            coinIcon.numIcon = 3;
            coinIcon.realCost = 7500;
            coinIcon.idProduct = Purchaser._7500_coints;
            coinIcon.textFieldValueCost = Child(icon, "cost").AddComponent<Text>();

            shop.movePanelRemoveAds = Child(root, "noAds");
            shop.movePanelRemoveAds.AddComponent<ClassSliderRemoveAds>();
            // Besides its cost text, the remove-ads icon gets restore and background buttons and a
            // noAds image with its own Image.
            icon = ShopIcon(shop.movePanelRemoveAds, "iconNoAds", 1, 0);
            noAdsIcon = icon.AddComponent<ClassIconSliderRemoveads>();
            noAdsIcon.numIcon = 1;
            noAdsIcon.idProduct = Purchaser.remove_ads;
            noAdsIcon.textFieldValueCost = Child(icon, "cost").AddComponent<Text>();
            noAdsIcon.butRestore = ModeButton(icon, "restore");
            noAdsIcon.butFon = ModeButton(icon, "fon");
            noAdsIcon.imageNoAds = Child(icon, "noAds");
            noAdsIcon.imageNoAds.AddComponent<Image>();

            shop.movePanelWardrobe = Child(root, "wardrobe");
            shop.movePanelWardrobe.AddComponent<ClassSliderWardrobe>().textConnecting = Child(shop.movePanelWardrobe, "connecting").AddComponent<Text>();
            // Costume prices in coins: icon 1 is free, icon 2 costs 1000 and icon 3 costs 3000, so
            // 1500 coins minus icon 2 leaves 500.
            int[] prices = { 0, 1000, 3000 };
            for (int n = 1; n <= 3; n++)
            {
                costumes[n - 1] = ShopIcon(shop.movePanelWardrobe, "costume" + n, n, prices[n - 1]).AddComponent<ClassIconSliderWardrobe>();
                costumes[n - 1].numIcon = n;
                costumes[n - 1].realCost = prices[n - 1];
            }

            // The balance label and the Purchaser are root objects, not children of the shop.
            GameObject label = new GameObject("balance");
            balance = label.AddComponent<Text>();
            label.AddComponent<ClassBuyCoins>().countCoins = balance;
            GameObject purchaser = new GameObject("purchaser");
            purchaser.AddComponent<Purchaser>().debugText = Child(purchaser, "debug").AddComponent<Text>();
        });
    }

    /// <summary>
    /// Finds the yes/no dialog through the static SliderYesNoMain and its Canvas/PanelMove child,
    /// so it is only usable while a dialog is open.
    /// </summary>
    static ClassSliderYesNo Dialog()
    {
        return ClassSliderYesNoMain.SliderYesNoMain.transform.Find("Canvas/PanelMove").GetComponent<ClassSliderYesNo>();
    }

    [Fact]
    public void CoinIconsWaitForTheStoreThenABuyAddsThePackAndClosesTheDialog()
    {
        OpenShop(ClassShopScroll.COINTS);
        // After one frame the coin panel still shows "Connecting...".
        Host.Frame();
        Assert.True(coins.textConnecting.gameObject.activeSelf);
        Assert.Equal("Connecting...", coins.textConnecting.text);
        // Six frames later the store is ready: the icon is shown with its price and the balance is
        // still 0.
        Host.Frames(6);
        Assert.True(coinIcon.gameObject.activeSelf);
        Assert.Equal("$0.99", coinIcon.textFieldValueCost.text);
        Assert.Equal("0", balance.text);

        // Tapping the icon starts the purchase and opens a dialog showing "processing...".
        coinIcon.OnPointerUp(new PointerEventData());
        Host.Frame();
        Assert.Equal("processing...", Dialog().textMain.text);
        // After 50 frames the 7500 pack is credited and shown in the label; one more second closes
        // the dialog and clears SliderYesNoMain.
        Host.Frames(50);
        Assert.Equal(7500, ClassCoins.Instance.getCoins());
        Assert.Equal("7500", balance.text);
        Host.Seconds(1);
        Assert.True(ClassSliderYesNoMain.SliderYesNoMain == null);
        NoErrors();
    }

    [Fact]
    public void AStoreThatFailsToStartSaysSo()
    {
        // Store initialization fails, so after six frames the panel reports "Connection Failed"
        // and the pack icon stays hidden.
        UnityPurchasing.FailInitialize = true;
        OpenShop(ClassShopScroll.COINTS);
        Host.Frames(6);
        Assert.Equal("Connection Failed", coins.textConnecting.text);
        Assert.False(coinIcon.gameObject.activeSelf);
    }

    [Fact]
    public void NoAdsBoughtAfterSwitchingFromTheCoinsTabSavesTheFlagShowsTheTickStopsAdsAndRestoreAnswers()
    {
        OpenShop(ClassShopScroll.COINTS);
        Host.Frames(6);
        // Switches tabs through the listener wired in OpenShop instead of starting in remove-ads
        // mode.
        shop.butRemoveAds.onClick.Invoke();
        Host.Frames(6);
        Assert.Equal("$0.99", noAdsIcon.textFieldValueCost.text);
        noAdsIcon.OnPointerUp(new PointerEventData());
        // After the purchase the flag is saved, the buy image is hidden and the tick image is
        // shown.
        Host.Frames(52);
        Assert.True(ClassGameManager.IsBoughtNoAds());
        Assert.False(noAdsIcon.transform.Find("imageBuy").gameObject.activeSelf);
        Assert.True(noAdsIcon.transform.Find("picGalIconWardrobe").gameObject.activeSelf);
        // init is called again to check that it still records no first ad load once the flag is
        // set.
        Assert.False(ClassAdMobeInterlevelAds.Instance.isFirstLoadWas);
        ClassAdMobeInterlevelAds.Instance.init();
        Assert.False(ClassAdMobeInterlevelAds.Instance.isFirstLoadWas);

        // Restoring purchases also ends with the dialog closed after the same wait.
        ClassSliderRemoveAds.SliderRemoveAds.startRestore();
        Host.Frames(52);
        Host.Seconds(1);
        Assert.True(ClassSliderYesNoMain.SliderYesNoMain == null);

        NoErrors();
    }

    [Theory]
    [InlineData(false, 0)]
    [InlineData(true, 1)]
    public void TheStoreStartKeepsTheNoAdsFlagOnlyWithAReceipt(bool receipt, int flag)
    {
        // The saved flag starts at 1; without a receipt the store start resets it to 0, and with a
        // remove_ads receipt it stays 1, as the two InlineData rows expect.
        PlayerPrefs.SetInt(ClassIconSliderRemoveads.NAME_REMOVEADS + ClassIconSliderRemoveads.IS_BUY, 1);
        if (receipt) UnityPurchasing.GiveReceipt(Purchaser.remove_ads);
        OpenShop(ClassShopScroll.COINTS);
        Host.Frames(6);
        Assert.Equal(flag, PlayerPrefs.GetInt(ClassIconSliderRemoveads.NAME_REMOVEADS + ClassIconSliderRemoveads.IS_BUY));
    }

    [Fact]
    public void CostumesAreChosenOrBoughtWithCoinsAndTooFewCoinsOpensTheCoinPanel()
    {
        OpenShop(ClassShopScroll.WARDROBE);
        Host.Frames(6);
        // Costume 2 costs 1000 against a balance of 0, so the dialog says "Not enough", and OK
        // switches the shop to coins mode.
        costumes[1].OnPointerUp(new PointerEventData());
        Host.Seconds(1);
        Assert.Contains("Not enough", Dialog().textMain.text);
        Dialog().clickOk();
        Host.Seconds(1);
        Assert.Equal(ClassShopScroll.COINTS, shop.nameOpenMode);

        // With 1500 coins the same costume asks for confirmation; OK leaves 1500 - 1000 = 500,
        // saves CHRISMAS and sets USE_WARDROBE to 1.
        ClassCoins.Instance.addCoins(1500);
        shop.clickWardrobe();
        Host.Frames(6);
        costumes[1].OnPointerUp(new PointerEventData());
        Host.Seconds(1);
        Assert.Contains("Confirm", Dialog().textMain.text);
        Dialog().clickOk();
        Host.Seconds(1);
        Assert.Equal(500, ClassCoins.Instance.getCoins());
        Assert.Equal(ClassIconSliderWardrobe.CHRISMAS, PlayerPrefs.GetString(ClassIconSliderWardrobe.NAME_WARDROBE, ""));
        Assert.Equal(1, PlayerPrefs.GetInt(ClassAchievements.USE_WARDROBE));

        // The free costume 1 is chosen with no dialog, so its result is checked at once: nothing
        // is spent and the tick moves from icon 2 to icon 1.
        costumes[0].OnPointerUp(new PointerEventData());
        Assert.Equal(ClassIconSliderWardrobe.DEFAULT, PlayerPrefs.GetString(ClassIconSliderWardrobe.NAME_WARDROBE, ""));
        Assert.Equal(500, ClassCoins.Instance.getCoins());
        Assert.True(costumes[0].transform.Find("picGalIconWardrobe").gameObject.activeSelf);
        Assert.False(costumes[1].transform.Find("picGalIconWardrobe").gameObject.activeSelf);

        // An exclamation marker created after a costume was used hides itself within one frame.
        GameObject exclamation = new GameObject("exclamation");
        exclamation.AddComponent<ClassExclamationBtnWardrobe>();
        Host.Frame();
        Assert.False(exclamation.activeSelf);
        NoErrors();
    }
}
