/*
 * Runs the in-game pause panel. Opening it pauses all game objects and hides the level buttons.
 * The game resumes when the panel slides back home, or when a button leaves for the selector, the
 * menu or a shop. The coin counter shows only while the panel rests in the centre, and each button
 * plays the click sound before acting.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ClassSliderPause : ClassBaseMenuSlider
{
    public static string SliderPauseDestroyed = "SliderPauseDestroyed";
    public GameObject coinsСounter;


    static public int NumLevelIfWardrobeFromGame = 0;

    override public void Start()
    {
        base.Start();
        // ставим паузу ---------------------------
        ClassBaseGameObject.SetPauseResumeGameToAll(true);

        ClassLevelMenu.HideShowAllButtons(false);
        coinsСounter.SetActive(false);
    }
    override public void clickClose()
    {
        // Ignores repeat taps while the panel is already closing, so the sound and the button
        // reveal run once.
        if (isStartClose) return;

        base.clickClose();
        Sound.Play(audioSours, soundClick);
        coinsСounter.SetActive(false);
        ClassLevelMenu.HideShowAllButtons(true);
    }

    override public void stopedInHome()
    {
        // убираем паузу ---------------------------
        ClassBaseGameObject.SetPauseResumeGameToAll(false);
        base.stopedInHome();
    }

    override public void stopedInCenter()
    {
        base.stopedInCenter();
        coinsСounter.SetActive(true);
    }
    public void clickSelector()
    {
        Sound.Play(audioSours, soundClick);
        // Unpauses before leaving, since otherwise the pause set in Start is undone only in
        // stopedInHome.
        ClassBaseGameObject.SetPauseResumeGameToAll(false);
        ClassLevelController.LevelController.SELECTOR();
    }
    public void clicMenu()
    {
        Sound.Play(audioSours, soundClick);
        ClassBaseGameObject.SetPauseResumeGameToAll(false);
        ClassLevelController.LevelController.MENU();
    }
    public virtual void clickReset()
    {
        Sound.Play(audioSours, soundClick);
        ClassLevelController.LevelController.RESET();
    }
    public void clickWardrobe()
    {
        Sound.Play(audioSours, soundClick);
        // Saves the current level number in the static field, which outlives this panel, before
        // switching to the shop.
        NumLevelIfWardrobeFromGame = ClassLevelController.NumLevel;
        ClassBaseGameObject.SetPauseResumeGameToAll(false);
        ClassLevelController.SHOP_WARDROBE();
    }
    public void clickShopCoins()
    {
        Sound.Play(audioSours, soundClick);
        NumLevelIfWardrobeFromGame = ClassLevelController.NumLevel;
        ClassBaseGameObject.SetPauseResumeGameToAll(false);
        ClassLevelController.SHOP_COINTS();
    }

    public void clickRate()
    {
        Sound.Play(audioSours, soundClick);
        ClassLinks.clickRate();
    }
    public void clickNextFromPause()
    {
        Sound.Play(audioSours, soundClick);
        ClassLevelController.LevelController.NEXT_LEVEL_FROM_PAUSE();
    }

    override public void destroy()
    {
        base.destroy();
    }
}
