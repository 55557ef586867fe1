using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

public class ClassAdMobeMenu : MonoBehaviour
{

    private static ClassAdMobeMenu m_Instance;

    public InterstitialAd menuAd;

    public static bool IsAdMobeWasShowInMainMenu;
    public bool isFirstLoadWas;

    public Text consol;
    private int countTextStr;


    public static ClassAdMobeMenu Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = ((GameObject)GameObject.Instantiate(Resources.Load("adMobeMenu"))).GetComponent<ClassAdMobeMenu>();
            }
            return m_Instance;
        }
    }

    void Awake()
    {
        consol.gameObject.SetActive(ClassFlags.IsShowDebug);
        showTextConsol("Start послезагрузочного adMobe");
        DontDestroyOnLoad(gameObject);
        m_Instance = this;
    }

    public void init()
    {
        if (!ClassFlags.IsShowAdsInMainMenu) return;
        if (ClassFlags.IsKids) return; //--для детского аккаунта выключать рекламу

        if (isFirstLoadWas) return;
        if (ClassIconSliderRemoveads.GetIsRemoveAdsWasBuy() == 1)
        {
            showTextConsol("--- Куплено отключение рекламы!");
            return;
        }
        LoadAds();
    }

    private bool isLoading;
    private void LoadAds()
    {
        if (isLoading) return;

        showTextConsol("Загружаем!");

        CancelInvoke();

        string adUnitId = "unused";
#if UNITY_ANDROID
        adUnitId = "YOUR_ANDROID_MENU_INTERSTITIAL_AD_UNIT_ID";
#elif UNITY_IPHONE
              adUnitId = "INSERT_IOS_INTERSTITIAL_AD_UNIT_ID_HERE";
#else
              adUnitId = "unexpected_platform";
#endif

        // Initialize an InterstitialAd.
        menuAd = new InterstitialAd(adUnitId);
        menuAd.OnAdLoaded += HandleOnAdLoaded;
        menuAd.OnAdClosed += HandleOnAdClosed;
        menuAd.OnAdFailedToLoad += HandleOnAdFailedToLoad;
        AdRequest request = new AdRequest.Builder()
                .AddTestDevice("YOUR_TEST_DEVICE_ID_1")
                .AddTestDevice("YOUR_TEST_DEVICE_ID_2")
                .Build();


        // Load an interstitial ad
        menuAd.LoadAd(request);

        isFirstLoadWas = true;

        isLoading = true;
    }


    private bool isLoadFailedHandle;
    private bool isAdLoadedHandle;
    private bool isAdClosedHandle;
    void HandleOnAdFailedToLoad(object sender, EventArgs args)
    {
        isLoadFailedHandle = true;
    }
    void HandleOnAdLoaded(object sender, EventArgs args)
    {
        isAdLoadedHandle = true;
    }
    void HandleOnAdClosed(object sender, EventArgs args)
    {
        isAdClosedHandle = true;
    }


    void LateUpdate()
    {
        if (isLoadFailedHandle)
        {
            isLoadFailedHandle = false;
            showTextConsol("Сбой загрузки!");
            menuAd.Destroy();
            menuAd = null;
            isLoading = false;
            Invoke("LoadAds", 40);
        }
        else if (isAdLoadedHandle)
        {
            isAdLoadedHandle = false;
            showTextConsol("Загрузилась!");
            isLoading = false;
        }
        else if (isAdClosedHandle)
        {
            isAdClosedHandle = false;
            showTextConsol("Закрылась!");

            IsAdMobeWasShowInMainMenu = true;
            menuAd.Destroy();
            menuAd = null;
            ClassMusic.ResumeMusic();
            Destroy(gameObject);
        }
    }

    public void showAds()
    {
        if (!isFirstLoadWas) return;
        if (ClassIconSliderRemoveads.GetIsRemoveAdsWasBuy() == 1)
        {
            showTextConsol("--- Куплено отключение рекламы!");
            return;
        }

        showTextConsol("Пытаемся показать (была ли ранее:" + IsAdMobeWasShowInMainMenu.ToString() + ")");

        if (menuAd == null && !isLoading)
        {
            showTextConsol("!!!   ... menuAd==null && isLoading==false !!!");
            LoadAds();
            return;
        }

        if (IsAdMobeWasShowInMainMenu)
        {
            showTextConsol("уже была показана");
            return;
        }

        if (menuAd.IsLoaded())
        {
            showTextConsol("Показываем!");
            IsAdMobeWasShowInMainMenu = true;
            Sound.StopAllSounds();
            ClassMusic.PauseMusic();
            menuAd.Show();
        }
        else
        {
            showTextConsol("Еще грузится!");
        }
    }

    private void showTextConsol(string text)
    {
        consol.gameObject.SetActive(ClassFlags.IsShowDebug);

        if (ClassFlags.IsShowDebug)
        {
            countTextStr++;
            if (countTextStr > 20)
            {
                consol.text = "";
                countTextStr = 0;
            }

            consol.text += "\n " + text; Debug.Log(text);
        }
    }
}
