/*
 * Builds a minimal menu from a title that owns the menu track and a music toggle. It checks that
 * the toggle stops and restarts that track, saves its state in MUSIC_IDSAVE, ignores presses while
 * locked and is read back by Init.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>J22, J28: the music toggle and the music it stops and brings back.</summary>
public class MusicTests : GameTest
{
    [Fact]
    public void MusicToggleMutesSavesAndBringsTheMenuMusicBack()
    {
        var music = new AudioClip();
        ClassButMusic toggle = null;
        Host.Open("Menu", () =>
        {
            MainCamera();
            GameObject title = new GameObject("title");
            title.AddComponent<Image>();
            title.AddComponent<ClassNameMenu>().soundMus = music;
            GameObject button = new GameObject("butMusic");
            toggle = button.AddComponent<ClassButMusic>();
            toggle.picOpen = Child(button, "on");
            toggle.picClose = Child(button, "off");
        });
        // The wait gives the menu time to start its track on the ClassMusic player.
        Host.Seconds(1.5f);
        AudioSource source = GameObject.Find("ClassMusic").GetComponent<AudioSource>();
        Assert.True(source.isPlaying);
        Assert.True(toggle.picOpen.activeSelf);

        toggle.gameObject.SendMessage("OnMouseDown");
        Assert.False(source.isPlaying);
        Assert.Equal(1, PlayerPrefs.GetInt(ClassButMusic.MUSIC_IDSAVE));
        Assert.True(toggle.picClose.activeSelf);
        // While muted, a new track neither replaces the menu clip nor plays.
        ClassMusic.PlayMusic(new AudioClip());
        Assert.Same(music, source.clip);
        Assert.False(source.isPlaying);

        toggle.gameObject.SendMessage("OnMouseDown");
        Assert.True(source.isPlaying);
        Assert.Equal(0, PlayerPrefs.GetInt(ClassButMusic.MUSIC_IDSAVE));

        // Mutes again, and then a press while locked must leave the saved value at 1.
        toggle.gameObject.SendMessage("OnMouseDown");
        toggle.setIsLock(true);
        toggle.gameObject.SendMessage("OnMouseDown");
        Assert.Equal(1, PlayerPrefs.GetInt(ClassButMusic.MUSIC_IDSAVE));
        // Clearing the static and calling Init must restore 1 from PlayerPrefs. The sound setting
        // stays 0 because it was never toggled.
        ClassButMusic.IsMuteMusic = 0;
        ClassButMusic.Init();
        Assert.Equal(1, ClassButMusic.IsMuteMusic);
        Assert.Equal(0, PlayerPrefs.GetInt(ClassButSound.SOUND_IDSAVE));
        NoErrors();
    }
}
