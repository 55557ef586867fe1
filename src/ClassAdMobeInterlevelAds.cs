using UnityEngine;
using UnityEngine.UI;
using System;
using GoogleMobileAds.Api;

public class ClassAdMobeInterlevelAds : MonoBehaviour
{
    public static string ADS_OVER = "ADS_CLOSED";

    private static ClassAdMobeInterlevelAds m_Instance = null;

    public int сounterInterLevelHappen;
    private int fullCounterAdMobeAfterLevel;
    private int fullCounterUnityAdsAfterLevel;

    private int countTextStr;
    public bool isWasAdsAfterLevel;
    private InterstitialAd interstitialAd;
    public Text consol;

    public bool isFirstLoadWas;
    private float timer5min = 300;//показывать эдмобовскую рекламу только при старте сессии и потом каждые 5 минут
    private float lastTimeAdsShowed;


    public static ClassAdMobeInterlevelAds Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = ((GameObject)GameObject.Instantiate(Resources.Load("adMobeInterlevel"))).GetComponent<ClassAdMobeInterlevelAds>();
            }
            return m_Instance;
        }
    }



    void Awake()
    {
        consol.gameObject.SetActive(ClassFlags.IsShowDebug);
        showTextConsol("Start межуровневого adMobe");
        DontDestroyOnLoad(gameObject);
        m_Instance = this;
    }

    public void init()
    {
        if (ClassIconSliderRemoveads.GetIsRemoveAdsWasBuy() == 1)
        {
            showTextConsol("--- Куплено отключение рекламы!");
            return;
        }
        if (!ClassFlags.IsShowAdsInInterLevels) return;
        if (ClassFlags.IsKids) return; //--для детского аккаунта выключать рекламу

        if (isFirstLoadWas) return;

        loadAds();
    }

    private void loadAds()
    {
        showTextConsol("Загружаем межуровневую");

        CancelInvoke();

        string adUnitId = "unused";
#if UNITY_ANDROID
        adUnitId = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";
#elif UNITY_IPHONE
              adUnitId = "INSERT_IOS_INTERSTITIAL_AD_UNIT_ID_HERE";
#else
              adUnitId = "unexpected_platform";
#endif

        // Initialize an InterstitialAd.
        interstitialAd = new InterstitialAd(adUnitId);
        interstitialAd.OnAdLoaded += HandleOnAdLoaded;
        interstitialAd.OnAdClosed += HandleOnAdClosed;
        interstitialAd.OnAdFailedToLoad += HandleOnAdFailedToLoad;
        AdRequest request = new AdRequest.Builder()
                .AddTestDevice("YOUR_TEST_DEVICE_ID_1")
                .AddTestDevice("YOUR_TEST_DEVICE_ID_2")
                .Build();


        // Load an interstitial ad
        interstitialAd.LoadAd(request);

        isFirstLoadWas = true;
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
            interstitialAd.Destroy();
            interstitialAd = null;
            Invoke("loadAds", 40);
        }
        else if (isAdLoadedHandle)
        {
            isAdLoadedHandle = false;
            showTextConsol("Загрузилась!");
        }
        else if (isAdClosedHandle)
        {
            isAdClosedHandle = false;

            showTextConsol("HandleOnAdClosed Реклама закрылась игроком!");

            interstitialAd.Destroy();
            interstitialAd = null;
            ClassMusic.ResumeMusic();
            Invoke("loadAds", 15);
        }
    }

    public void showAds(int numLevel)
    {
        if (!ClassFlags.IsShowAdsInInterLevels) return;
        if (ClassFlags.IsKids) return; //--для детского аккаунта выключать рекламу
        if (ClassIconSliderRemoveads.GetIsRemoveAdsWasBuy() == 1)
        {
            showTextConsol("--- Куплено отключение рекламы!");
            return;
        }

        if (numLevel < 3) return; //------не начинаем показывать до 3 уровня

        if (interstitialAd == null) return;

        if (interstitialAd.IsLoaded())
        {
            showTextConsol("Admobe Реклама ЗАГРУЖЕНА (isWasUnityAd=" + ClassUnityAds.IsWasUnityAd.ToString() + ")");
            if (!ClassUnityAds.IsWasUnityAd)
            {
                int needCountInterlevRealy = 3;
                if (numLevel >= 10) needCountInterlevRealy = 2;

                //----сколько прошло c последнего показа-----
                float diffTimer = Time.unscaledTime - lastTimeAdsShowed;
                showTextConsol("Прошло " + diffTimer + " сек. c последнего показа");

                if (diffTimer >= timer5min || сounterInterLevelHappen >= needCountInterlevRealy)
                {
                    if (diffTimer >= timer5min)
                    {
                        showTextConsol("Прошло более 5 мин c последнего показа!");
                    }
                    showTextConsol("Показываем");
                    showAdMobeAfterLevel(consol);
                }
                else
                {
                    showTextConsol("НЕ Показываем - это не каждый нужный уровень");
                }

            }

        }
        else
        {
            showTextConsol("Admobe Реклама НЕ ЗАГРУЖЕНА");
            if (!ClassUnityAds.IsWasUnityAd)
            {

                int needCountLevels = 3;
                if (numLevel >= 10) needCountLevels = 2;


                if (сounterInterLevelHappen >= needCountLevels)
                {
                    //знали что admobe полкакой-то причине не загружена
                    //admobe грузили как минимум один раз
                    //счетчик показов больше нуля
                    //проигрываем РЕКЛАМУ ЮНИТИ
                    if (fullCounterAdMobeAfterLevel > 0 && fullCounterUnityAdsAfterLevel == 0 && ClassAdMobeReward.IsAdsReadyToShow)
                    {
                        showTextConsol("Тогда Показываем Видеорекламу");
                        showUnityAdsAfterLevel(consol);
                    }
                }
                else
                {
                    showTextConsol("НЕ Показываем юнити рекламу - это не каждый нужный уровень");
                }
            }
        }


    }

    public void showAdsTest()
    {
        showAdMobeAfterLevel(consol);
    }

    private void showAdMobeAfterLevel(Text consol)
    {
        //показываем адмобовскую рекламу напрямую из адмоба
        Sound.StopAllSounds();
        ClassMusic.PauseMusic();
        interstitialAd.Show();
        isWasAdsAfterLevel = true;
        showTextConsol("Показываем эдмобовскую рекламу!");

        //---увеличиваем счетчик межуровневых рекламных показов
        fullCounterAdMobeAfterLevel++;
        сounterInterLevelHappen = 0;
        lastTimeAdsShowed = Time.unscaledTime;
    }

    private void showUnityAdsAfterLevel(Text consol)
    {
        showTextConsol("Показываем рекламу юнити (медиация)!");
        Sound.StopAllSounds();
        ClassMusic.PauseMusic();
        ClassAdMobeReward.Instance.ShowVideoAd(false);
        isWasAdsAfterLevel = true;

        //---увеличиваем счетчик межуровневых рекламных показов
        fullCounterUnityAdsAfterLevel++;
        сounterInterLevelHappen = 0;
        lastTimeAdsShowed = Time.unscaledTime;
    }

    public void addCountInterLevelHappened()
    {
        сounterInterLevelHappen++;

        showTextConsol("количество появлений межуровневого экрана=" + сounterInterLevelHappen);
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
