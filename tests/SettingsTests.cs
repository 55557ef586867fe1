/*
 * Opens the settings slider from the menu using prefabs built in OpenSettings. It checks the sound
 * toggle, the clear-progress dialog, the credits button and the hidden tap sequences on the click_
 * handlers.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>J22: the settings slider.</summary>
public class SettingsTests : GameTest
{
    ClassSliderSettings settings;
    ClassButSound sound;

    /// <summary>
    /// Each call builds the settings and clear-progress prefabs again, opens them from a fresh
    /// menu, waits a second and stores the open slider and its sound toggle in the fields. butClear
    /// starts hidden so the test can see the taps reveal it.
    /// </summary>
    void OpenSettings()
    {
        ClassSliderSettings prefab = SliderPrefab<ClassSliderSettings>("sliderSettings");
        prefab.textVer = Child(prefab.gameObject, "version").AddComponent<Text>();
        prefab.butCredits = Child(prefab.gameObject, "butCredits");
        prefab.butCredits.AddComponent<ClassBaseButton>();
        prefab.butClear = Child(prefab.gameObject, "butClear").AddComponent<Button>();
        prefab.butClear.gameObject.SetActive(false);
        GameObject toggle = Child(prefab.gameObject, "butSound");
        ClassButSound soundPrefab = toggle.AddComponent<ClassButSound>();
        soundPrefab.picOpen = Child(toggle, "on");
        soundPrefab.picClose = Child(toggle, "off");
        SliderPrefab<ClassSliderClearProgress>("sliderClearProgress");

        OpenMenu().onClickSettings();
        Host.Seconds(1);
        settings = (ClassSliderSettings)Object.FindObjectsOfType(typeof(ClassSliderSettings))[0];
        sound = settings.transform.Find("butSound").GetComponent<ClassButSound>();
    }

    [Fact]
    public void SoundToggleClearProgressAfterOkAndCredits()
    {
        PlayerPrefs.SetInt(ClassIconLevel.PassedLevel + 3, 1);
        PlayerPrefs.SetInt(ClassCoins.SAVE_COINS, 900);
        OpenSettings();
        Assert.Equal(ClassFlags.version, settings.textVer.text);

        // Muting sets IsMuteSound and SOUND_IDSAVE to 1, and Sound.Play then leaves a source
        // silent. Unmuting lets it play again.
        sound.gameObject.SendMessage("OnMouseDown");
        Assert.Equal(1, ClassButSound.IsMuteSound);
        Assert.Equal(1, PlayerPrefs.GetInt(ClassButSound.SOUND_IDSAVE));
        AudioSource source = new GameObject("source").AddComponent<AudioSource>();
        Sound.Play(source, new AudioClip());
        Assert.False(source.isPlaying);
        sound.gameObject.SendMessage("OnMouseDown");
        Assert.Equal(0, PlayerPrefs.GetInt(ClassButSound.SOUND_IDSAVE));
        Sound.Play(source, new AudioClip());
        Assert.True(source.isPlaying);

        // Ten click_4 taps reveal butClear. Confirming the dialog with clickOk wipes passed levels
        // and coins, and the selector loads a second later.
        for (int tap = 0; tap < 10; tap++) settings.click_4();
        Assert.True(settings.butClear.gameObject.activeSelf);
        settings.onClickClearProgress();
        Host.Seconds(1);
        ((ClassSliderClearProgress)Object.FindObjectsOfType(typeof(ClassSliderClearProgress))[0]).clickOk();
        Assert.Equal(0, PlayerPrefs.GetInt(ClassIconLevel.PassedLevel + 3));
        Assert.Equal(0, PlayerPrefs.GetInt(ClassCoins.SAVE_COINS));
        Host.Seconds(1);
        Assert.Equal("Selector_1", SceneManager.GetActiveScene().name);

        OpenSettings();
        // Credits gets 1.5 s to load, more than the one second the other scene changes here get.
        settings.butCredits.SendMessage("OnMouseDown");
        Host.Seconds(1.5f);
        Assert.Equal("Credits", SceneManager.GetActiveScene().name);
        NoErrors();
    }

    [Fact]
    public void ClosingTheClearProgressDialogKeepsTheProgress()
    {
        PlayerPrefs.SetInt(ClassIconLevel.PassedLevel + 3, 1);
        OpenSettings();
        settings.onClickClearProgress();
        Host.Seconds(1);
        ((ClassSliderClearProgress)Object.FindObjectsOfType(typeof(ClassSliderClearProgress))[0]).clickClose();
        Host.Seconds(1);
        Assert.Empty(Object.FindObjectsOfType(typeof(ClassSliderClearProgress)));
        Assert.Equal(1, PlayerPrefs.GetInt(ClassIconLevel.PassedLevel + 3));
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void HiddenTapsSwitchTheDebugFlagAndOpenLevels()
    {
        OpenSettings();
        // Ten click_3 taps turn on the debug flag, save SHOW_DEBUG as 1 and start closing the
        // slider.
        for (int tap = 0; tap < 10; tap++) settings.click_3();
        Assert.True(ClassFlags.IsShowDebug);
        Assert.Equal(1, PlayerPrefs.GetInt(ClassSliderSettings.SHOW_DEBUG));
        Assert.True(settings.isStartClose);

        OpenSettings();
        // The taps 1, 2 and 4 leave level 5 locked. A final click_3 completes the sequence and
        // marks level 5 open and passed.
        settings.click_1();
        settings.click_2();
        settings.click_4();
        Assert.Equal(0, PlayerPrefs.GetInt(ClassIconLevel.OpenLevel + 5));
        settings.click_3();
        Assert.Equal(1, PlayerPrefs.GetInt(ClassIconLevel.OpenLevel + 5));
        Assert.Equal(1, PlayerPrefs.GetInt(ClassIconLevel.PassedLevel + 5));
    }
}
