using UnityEngine;
using UnityEngine.UI;
using System;
using GoogleMobileAds.Api;

public class ClassAdMobeReward : MonoBehaviour
{
    private static ClassAdMobeReward m_Instance;

    private RewardBasedVideoAd rewardBasedVideo;

    public static bool IsAdsReadyToShow;

    public Text consol;
    private bool isFirstLoadWas;
    private bool isInitWas;
    private int countTextStr;

    public AudioClip soundMoney;
    [HideInInspector]
    public AudioSource audioSource;

    public static ClassAdMobeReward Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = ((GameObject)GameObject.Instantiate(Resources.Load("adMobeReward"))).GetComponent<ClassAdMobeReward>();
            }
            return m_Instance;
        }
    }

    void Start()
    {
        audioSource = gameObject.AddComponent<AudioSource>();
    }

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        m_Instance = this;
    }

    public void init()
    {
        if (isFirstLoadWas) return;
        if (isInitWas) return;

        showTextConsol("init REWARD");
        isInitWas = true;
        initAds();
    }

    private void initAds()
    {
        showTextConsol("init loadAds-ok");
        if (isFirstLoadWas) return;

        CancelInvoke();

        rewardBasedVideo = RewardBasedVideoAd.Instance;
        rewardBasedVideo.OnAdLoaded += HandleOnAdLoaded;
        rewardBasedVideo.OnAdFailedToLoad += HandleOnAdFailedToLoad;
        rewardBasedVideo.OnAdRewarded += HandleRewarded;
        rewardBasedVideo.OnAdClosed += HandleOnAdClosed;

        loadAds();
        isFirstLoadWas = true;
    }

    private void loadAds()
    {
        CancelInvoke();

        if (rewardBasedVideo.IsLoaded())
        {
            IsAdsReadyToShow = true;
            return;
        }

        showTextConsol("Загрузжаем рекламу!");

        if (isPressSkip)
        {
            ClassAchievements.MakeAchiByName(ClassAchievements.SKIP_LEVEL);
        }
        isPressSkip = false;
        IsAdsReadyToShow = false;

        string adUnitId = "unused";
#if UNITY_ANDROID
        adUnitId = "YOUR_ANDROID_REWARDED_AD_UNIT_ID";
#elif UNITY_IPHONE
              adUnitId = "INSERT_IOS_REWARDED_AD_UNIT_ID_HERE";
#else
              adUnitId = "unexpected_platform";
#endif

        AdRequest request = new AdRequest.Builder()
                .AddTestDevice("YOUR_TEST_DEVICE_ID_1")
                .AddTestDevice("YOUR_TEST_DEVICE_ID_2")
                .Build();

        rewardBasedVideo.LoadAd(request, adUnitId);
    }

    private bool isLoadFailedHandle;
    private bool isAdLoadedHandle;
    private bool isAdClosedHandle;
    private bool isAdRewardedHandle;
    private bool isPressSkip;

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
    void HandleRewarded(object sender, EventArgs args)
    {
        isAdRewardedHandle = true;
    }

    void LateUpdate()
    {
        if (isLoadFailedHandle)
        {
            isLoadFailedHandle = false;
            showTextConsol("Сбой загрузки!");
            isPressSkip = false;
            IsAdsReadyToShow = false;
            Invoke("loadAds", 40);
        }
        else if (isAdLoadedHandle)
        {
            isAdLoadedHandle = false;
            IsAdsReadyToShow = true;
            showTextConsol("Загрузилась!");
        }
        else if (isAdClosedHandle)
        {
            showTextConsol("Реклама Закрыта");
            isAdClosedHandle = false;
            // Closed before its reward: no skip was earned.
            if (!isAdRewardedHandle) isPressSkip = false;
            IsAdsReadyToShow = false;
            ClassMusic.ResumeMusic();
            Invoke("loadAds", 20);
        }
        else if (isAdRewardedHandle)
        {
            isAdRewardedHandle = false;
            IsAdsReadyToShow = false;
            showTextConsol("Реклама Rewarded!");

            if (isPressSkip)
            {
                showTextConsol("Был СКИП");
                ClassUnityAds.IsWasUnityAd = true;
                ClassLevelController.LevelController.levelWinFromSkip();
            }
            else
            {
                showTextConsol("Были МОНЕТЫ");
                ClassCoins.Instance.addCoins(1000);
                if (audioSource != null && soundMoney != null)
                {
                    Sound.Play(audioSource, soundMoney, 1f, false, false, true);
                }
            }

            Invoke("loadAds", 20);
        }
    }

    public void ShowVideoAd(bool isSkip = false)
    {
        if (rewardBasedVideo == null) return;

        if (rewardBasedVideo.IsLoaded())
        {
            showTextConsol("Показываем!");
            isPressSkip = isSkip;
            Sound.StopAllSounds();
            ClassMusic.PauseMusic();
            rewardBasedVideo.Show();
            ClassUnityAds.IsWasUnityAd = true;
        }
        else
        {
            showTextConsol("НЕ ЗАГРУЖЕНА");
        }

        IsAdsReadyToShow = false;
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
