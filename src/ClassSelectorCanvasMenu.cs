using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using GooglePlayGames;

public class ClassSelectorCanvasMenu : MonoBehaviour {
    public AudioClip soundClick;
    [HideInInspector]
    public AudioSource audioSours;

    void Start()
    {
        ClassLevelController.CountReset = 0;
        audioSours = gameObject.AddComponent<AudioSource>();
        Vector3 vecScreen = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
        float proportion = vecScreen.x / vecScreen.y;
        if (proportion < 1.35f){
            Camera.main.orthographicSize = cameraiPadSize;
        }
        else{
            Camera.main.orthographicSize = cameraStandartSize;
        }

        if(proportion >= 1.78) {
            Camera.main.orthographicSize = cameraMaxAndroidSize;
        }
        ClassAdMobeReward.Instance.init();

        if (!ClassAdMobeMenu.IsAdMobeWasShowInMainMenu) {
            if(ClassAdMobeMenu.Instance.isFirstLoadWas) {
                showMainMenuAdsInSelector();
            }
        }
    }

    private float cameraStandartSize = 5.75f;
    private float cameraMaxAndroidSize = 5.15f;
    private float cameraiPadSize = 6.75f;
    void Update() {
        if (ClassGameManager.GetIsBackButtonHappenForSience()) {
            ClassGameManager.GoBackSience();
            return;
        }
    }

    void showMainMenuAdsInSelector() {
        if (ClassAdMobeInterlevelAds.Instance.isWasAdsAfterLevel) {
            return;
        }
        if (!ClassAdMobeMenu.IsAdMobeWasShowInMainMenu) {
            
            ClassAdMobeMenu.Instance.showAds();

            Invoke("showMainMenuAdsInSelector", 3f);
        }
        
    }

    public void onClickCoins() {
        Sound.Play(audioSours, soundClick, 1.0f, false, false, true);
        ClassLevelController.SHOP_COINTS();
    }
    public void onClickMenu() {
        print("ClassSliderSocial onClickMenu!!");
        Sound.Play(audioSours, soundClick, 1.0f, false, false, true);

        ClassGameManager.GoBackSience();
    }
    public void onClickRate() {
        Sound.Play(audioSours, soundClick, 1.0f, false, false, true);
        print("ClassSliderSocial rategame");
        string link = "https://itunes.apple.com/us/app/disaster-will-strike/id0000000000";
        if (Application.platform == RuntimePlatform.Android) {
            link = "https://play.google.com/store/apps/details?id=com.example.dws";
        }
        Application.OpenURL(link);
    }
#if UNITY_ANDROID
    public void onClickBrokenEggs() {
        if(!Social.localUser.authenticated) {
            return;
        }
        Sound.Play(audioSours, soundClick, 1.0f, false, false, true);
        ((PlayGamesPlatform)Social.Active).SetDefaultLeaderboardForUI(GPGSIds.leaderboard_broken_eggs);
        Social.ShowLeaderboardUI();
    }
#endif

    public void clickSeeAds() {
        Sound.Play(audioSours, soundClick, 1.0f, false, false, true);
        ClassAdMobeReward.Instance.ShowVideoAd(false);
    }

    public void onClickClearProgress() {
        Instantiate(Resources.Load("sliderClearProgress"));
    }
}
