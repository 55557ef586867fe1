/*
 * Checks level music and ambience. Each test opens a level with an egg and a disaster icon and
 * steps frames. It then reads the looping track on the ClassMusic object and the jungle sources on
 * ClassFonLevel, and drives the static pause, resume, stop and mute calls.
 */
using UnityEngine;
using Xunit;

/// <summary>J28: music by level band, the music player, the sound pool and the jungle ambience.</summary>
public class MusicAndSoundTests : GameTest
{
    /// <summary>
    /// Looks up the music player by its object name, ClassMusic, on every call.
    /// </summary>
    static AudioSource MusicSource() { return GameObject.Find("ClassMusic").GetComponent<AudioSource>(); }

    [Fact]
    public void ALevelPlaysItsTrackAndJungleAmbienceWhichPauseResumeAndMuteObey()
    {
        ClassFonLevel fon = null;
        Level.Open(28, () =>
        {
            Level.Egg(0, -2);
            Level.Icon<ClassFireDisasterIcon>(-6);
            fon = new GameObject("fon").AddComponent<ClassFonLevel>();
            fon.arrSoundAnimal = new[] { new AudioClip { name = "parrot" } };
        });
        Host.Frames(10);
        AudioSource music = MusicSource();
        Assert.Equal("Sounds/Level/Фон/musGame", music.clip.name);
        Assert.Equal(0.3f, music.volume);
        Assert.True(music.isPlaying && music.loop);
        Assert.Equal("Sounds/Level/Фон/fonDjungl", fon.audioSoursFonJungly.clip.name);
        Assert.True(fon.audioSoursFonJungly.isPlaying);
        // After 300 frames the animal source has picked a clip from arrSoundAnimal, whose only
        // entry here is "parrot".
        Host.Frames(300);
        Assert.Equal("parrot", fon.audioSoursFonSounds.clip.name);

        ClassMusic.PauseMusic();
        Assert.False(music.isPlaying);
        ClassMusic.ResumeMusic();
        Assert.True(music.isPlaying);
        // Replaying the same clip with volume 1 still leaves 0.3, the level's own volume.
        ClassMusic.PlayMusic(music.clip, 1);
        Assert.Equal(0.3f, music.volume);
        ClassMusic.StopMusic();
        Assert.False(music.isPlaying);

        Sound.StopAllSounds();
        Assert.False(fon.audioSoursFonJungly.isPlaying);
        Sound.PlayAllSounds();
        Assert.True(fon.audioSoursFonJungly.isPlaying);
        Level.Controller.playSound(new AudioClip());
        Assert.True(Level.Controller.arrAudio[1].isPlaying);
        NoErrors();
    }

    [Fact]
    public void TheTrackChangesAtTheEdgesOfItsLevelBands()
    {
        // The pairs sit on either side of a band edge. For example, level 28 plays musGame at 0.3
        // and level 29 plays musGame2 at 0.6, while 118 and 119 change track but both keep 0.61.
        var bands = new (int level, string track, float volume)[]
        {
            (28, "musGame", 0.3f), (29, "musGame2", 0.6f), (49, "musGame2", 0.6f), (50, "musGame3", 0.6f),
            (93, "musGame3", 0.6f), (94, "musGame4", 0.61f), (118, "musGame4", 0.61f), (119, "musGame", 0.61f),
            (136, "musGame", 0.61f), (137, "musGame2", 0.6f), (152, "musGame2", 0.6f), (153, "musGame3", 0.6f)
        };
        foreach (var band in bands)
        {
            Level.Open(band.level, () => { Level.Egg(0, -2); Level.Icon<ClassFireDisasterIcon>(-6); });
            Host.Frame();
            Assert.Equal("Sounds/Level/Фон/" + band.track, MusicSource().clip.name);
            Assert.Equal(band.volume, MusicSource().volume);
            // Loads Empty between levels so that each level opens fresh.
            UnityEngine.SceneManagement.SceneManager.LoadScene("Empty");
            Host.Frame();
        }
    }
}
