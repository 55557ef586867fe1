/*
 * Controls the main menu. Awake stores the instance in the static MainMenu and sets up promo links
 * and the sound and music buttons. Start clears the reset counter, shows the broken egg count and
 * replaces a stored zero level with 1. Most handlers play a click sound, then open the shop, the
 * level selector scene or a slider prefab from Resources. Achievements and leaderboard open the
 * Google Play Games UI only when the user is signed in. A back press kills the process.
 */
using UnityEngine;
using System.Diagnostics;

using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine.SocialPlatforms;

using UnityEngine.UI;

public class ClassCanvasMainMenu : MonoBehaviour {

   /// <summary>
   /// This is set in Awake and cleared in OnDestroy, so it is null while no menu exists.
   /// </summary>
   public static ClassCanvasMainMenu MainMenu;


   public string NAME_WARDROBE_IN_MENU = "";

   public Button butPlay;
   public Button butSettings;

   public Text txtVersion;
   public Text textSmashEggs;
   public Text textDebug;

   public AudioClip soundButClick;

   [HideInInspector]
   public AudioSource audioSoursClick;

   void Start () {
      ClassLevelController.CountReset = 0;

      textDebug.gameObject.SetActive(ClassFlags.IsShowDebug);
      textDebug.text += "\nStart ";

      textSmashEggs.text = Egg.GetCountBroken().ToString();

      audioSoursClick = this.gameObject.AddComponent<AudioSource>();



      // GetInt returns 0 for a missing key, so a first launch starts at level 1.
      if (PlayerPrefs.GetInt(ClassIconLevel.NumCurrentLevel) == 0){
         PlayerPrefs.SetInt(ClassIconLevel.NumCurrentLevel, 1);
      }

   }

   void Update () {
      if(ClassGameManager.GetIsBackButtonHappenForSience()){
         // This ends the whole OS process at once, not through Application.Quit.
         Process.GetCurrentProcess().Kill();
         return;
      }
   }





   void Awake () {
      MainMenu = this;

      ClassLinks.InitPromoLinks();

      ClassButSound.Init();
      ClassButMusic.Init();
   }

   public void onClickShop () {
      Sound.Play(audioSoursClick, soundButClick, 1, false, false, true);

      ClassLevelController.SHOP_NOADS();
   }

   public void onClickLogin () {
      Sound.Play(audioSoursClick, soundButClick, 1, false, false, true);

   }
    public void OnSavedGameSelected(SelectUIStatus status, ISavedGameMetadata game)
    {
    }

   public void onClickPlay () {
      Sound.Play(audioSoursClick, soundButClick, 1, false, false, true);

      AutoFade.LoadLevel ("Selector", 0.3f, 0.3f, Color.black, true, true);
   }

   public void showAdmobe () {
      ClassAdMobeInterlevelAds.Instance.showAdsTest ();
   }

   public void onClickSettings () {
      Sound.Play(audioSoursClick, soundButClick, 1, false, false, true);

      Instantiate (Resources.Load ("sliderSettings"));
   }

   public void onClickSocial () {
      Sound.Play(audioSoursClick, soundButClick, 1, false, false, true);

      Instantiate (Resources.Load ("sliderSocial"));
   }

   public void onClickAchievements () {
      // When nobody is signed in the click has no sound and no effect, as with the leaderboard
      // below.
      if (Social.localUser.authenticated)
      {
         Sound.Play(audioSoursClick, soundButClick, 1, false, false, true);

         Social.ShowAchievementsUI ();
      }
   }

   public void onClickLeaderboard () {
      if (!Social.localUser.authenticated)
         return;

      Sound.Play(audioSoursClick, soundButClick, 1, false, false, true);

      (Social.Active as PlayGamesPlatform).SetDefaultLeaderboardForUI("YOUR_LEADERBOARD_ID");

      // The line above casts Social.Active to PlayGamesPlatform, so this path expects that
      // platform to be active.
      Social.ShowLeaderboardUI();
   }

   public void onClickWardrobe() {
      Sound.Play(audioSoursClick, soundButClick, 1, false, false, true);

      ClassLevelController.SHOP_WARDROBE ();
   }

   public void RemoveChecker ()
   {
      AutoFade.DestroyLicenseChecker ();
   }

   void OnDestroy () {
      MainMenu = null;
   }
}
