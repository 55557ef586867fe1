/*
 * Resets saved progress by writing 0 to per-level keys for levels 1 to 300 and to global keys for
 * coins, purchases, wardrobe items, achievement counters and flags. It then clears the
 * open-all-levels flag and fades to the Selector scene.
 */
using UnityEngine;
using UnityEngine.UI;


public class ClassSliderClearProgress : ClassBaseMenuSlider {

    public override void Start () {
        base.Start();
    }

    public void clickOk() {

        // Per-level keys are a prefix plus the level number, e.g. OpenLevel + 5. Five keys for
        // each of 300 levels makes 1500 writes.
        for (int i = 1; i <= 300; i++) {
            PlayerPrefs.SetInt(ClassIconLevel.OpenLevel + i, 0);
            PlayerPrefs.SetInt(ClassIconLevel.PassedLevel + i, 0);
            PlayerPrefs.SetInt(ClassIconLevel.ScoreLevel + i, 0);
            PlayerPrefs.SetInt(ClassIconLevel.MaxScoreLevel + i, 0);
            PlayerPrefs.SetInt(ClassIconLevel.NoSkipLevel + i, 0);
        }
        // The keys are set to 0 rather than deleted, so later GetInt calls find 0 instead of
        // falling back to their defaults.
        PlayerPrefs.SetInt(ClassPreloader.COUNT_GAME_LOADED, 0);
        PlayerPrefs.SetInt(ClassPreloader.COUNT_GAME_LOADED_AFTER_CLICK_PROMO, 0);
        PlayerPrefs.SetInt(ClassPlayFreeInLevel.AUTO_SHOW_PROMO_IN_LEVEL, 0);
        PlayerPrefs.SetInt(ClassLinks.IsWasClickToPROMO, 0);
        PlayerPrefs.SetInt(ClassIconSliderRemoveads.NAME_REMOVEADS + ClassIconSliderRemoveads.IS_BUY, 0);
        PlayerPrefs.SetInt(ClassCoins.SAVE_COINS, 0);
        PlayerPrefs.SetInt(ClassIconSliderWardrobe.KING + ClassIconSliderWardrobe.IS_BUY, 0);
        PlayerPrefs.SetInt(ClassIconSliderWardrobe.PIRATES + ClassIconSliderWardrobe.IS_BUY, 0);
        PlayerPrefs.SetInt(ClassIconSliderWardrobe.NINJAS + ClassIconSliderWardrobe.IS_BUY, 0);
        PlayerPrefs.SetInt(ClassIconSliderWardrobe.VIKINGS + ClassIconSliderWardrobe.IS_BUY, 0);
        PlayerPrefs.SetInt(ClassIconSliderWardrobe.FASHION + ClassIconSliderWardrobe.IS_BUY, 0);
        PlayerPrefs.SetInt(ClassIconSliderWardrobe.DEFAULT + ClassIconSliderWardrobe.IS_BUY, 0);
        PlayerPrefs.SetInt(ClassIconSliderWardrobe.CHRISMAS + ClassIconSliderWardrobe.IS_BUY, 0);
        PlayerPrefs.SetInt(ClassIconSliderWardrobe.WINTER + ClassIconSliderWardrobe.IS_BUY, 0);
        PlayerPrefs.SetInt(Egg.COUNT_BROKEN_EGGS, 0);
        PlayerPrefs.SetInt(ClassAchievements.USE_EPIDEMIC, 0);
        PlayerPrefs.SetInt(ClassAchievements.USE_FLOOD, 0);
        PlayerPrefs.SetInt(ClassAchievements.USE_LANDSLIDE, 0);
        PlayerPrefs.SetInt(ClassAchievements.USE_SWARM, 0);
        PlayerPrefs.SetInt(ClassAchievements.USE_WIND, 0);
        PlayerPrefs.SetInt(ClassIconLevel.IsStoryWas, 0);
        PlayerPrefs.SetInt(ClassIconLevel.IS_GAMEOVER, 0);
        PlayerPrefs.SetInt(ClassIconLevel.NumLevelReadyForOpen, 0);
        PlayerPrefs.SetInt(ClassLevelController.IS_WAS_FIRST_RESET, 0);
        PlayerPrefs.SetInt(ClassIconSliderWardrobe.WARDROBE_WAS_SELECTED, 0);
        PlayerPrefs.SetInt(ClassSliderSettings.SHOW_DEBUG, 0);
        PlayerPrefs.SetInt(ClassShopScroll.WARDROBE_SELECTED_WAS, 0);
        PlayerPrefs.SetInt(ClassIconLevel.MAX_LEVELS, 0);
        PlayerPrefs.SetInt(ClassButtonGooglePlay.GooglePlayWasAutorize, 0);
        // Cleared in memory too, since it is not one of the PlayerPrefs values written above.
        ClassFlags.IsOpenAllLevels = false;
        AutoFade.LoadLevel("Selector", 0.3f, 0.3f, Color.black, true, true);
    }
    
}
