/*
 * Plays level 5 to a win by breaking its only egg, and to a loss by spending the fire disaster
 * while the egg lives. It then checks the PlayerPrefs records, scene reloads and screens that
 * follow. OpenLevel makes a meteor prefab before the scene is built and hands it to the fire icon.
 * BreakEggWithAHardHit sends the collision message a falling stone would cause. The loss test
 * steps exact frame counts between checks, so its timing is part of what it asserts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>J04 and J05: a level won and a level lost.</summary>
public class LevelOutcomeTests : GameTest
{
    /// <summary>
    /// Reassigned by the build callback on every scene load, including the reload after a lost
    /// level that the third test checks.
    /// </summary>
    Egg egg;
    ClassFireDisasterIcon icon;

    void OpenLevel(int number)
    {
        // The meteor is made once per OpenLevel, outside the callback, so a reloaded scene hands
        // the same prefab to its new icon.
        GameObject meteor = Host.Prefab(null, new GameObject("flyingFire"));
        Level.Open(number, () =>
        {
            egg = Level.Egg(0, -2);
            icon = Level.Icon<ClassFireDisasterIcon>(-6);
            icon.flyingFire = meteor;
        });
        Host.Frames(25);
    }

    void BreakEggWithAHardHit()
    {
        // Only a stone tag and a relative velocity of 3 are supplied; the message is sent straight
        // to the egg with no physics step.
        GameObject stone = new GameObject("stone") { tag = "stone" };
        egg.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = stone, relativeVelocity = new Vector2(0, -3) }, SendMessageOptions.DontRequireReceiver);
    }

    [Fact]
    public void AllEggsDeadSavesTheWinQueuesTheNextLevelAndShowsTheCompleteScreen()
    {
        OpenLevel(5);
        BreakEggWithAHardHit();
        Host.Seconds(0.5f);
        // Half a second after the hit the egg is destroyed and counted as broken. The win is
        // already saved as passed, no-skip, best score equal to this score, and 6 as the level
        // ready to open.
        Assert.True(egg == null);
        Assert.Equal(1, Egg.GetCountBroken());
        Assert.Equal(1, PlayerPrefs.GetInt(ClassIconLevel.PassedLevel + 5));
        Assert.Equal(1, PlayerPrefs.GetInt(ClassIconLevel.NoSkipLevel + 5));
        Assert.Equal(ClassScores.Scores, PlayerPrefs.GetInt(ClassIconLevel.MaxScoreLevel + 5));
        Assert.True(ClassScores.Scores > 990);
        Assert.Equal(6, PlayerPrefs.GetInt(ClassIconLevel.NumLevelReadyForOpen));
        // At 0.5 s the complete screen does not exist yet; it has appeared by 3 s.
        Assert.Null(GameObject.Find("sliderCompleteLevel(Clone)"));

        Host.Seconds(2.5f);
        Assert.NotNull(GameObject.Find("sliderCompleteLevel(Clone)"));
        NoErrors();
    }

    [Fact]
    public void AWinKeepsAHigherBestScoreAndMakesAnOpenNextLevelCurrent()
    {
        // The earlier best of 5000 survives the lower score, and the per-level score stays 0.
        // Because level 6 is already open, it becomes current and nothing is queued to open.
        PlayerPrefs.SetInt(ClassIconLevel.MaxScoreLevel + 5, 5000);
        PlayerPrefs.SetInt(ClassIconLevel.OpenLevel + 6, 1);
        OpenLevel(5);
        BreakEggWithAHardHit();
        Host.Seconds(0.5f);
        Assert.Equal(5000, PlayerPrefs.GetInt(ClassIconLevel.MaxScoreLevel + 5));
        Assert.Equal(0, PlayerPrefs.GetInt(ClassIconLevel.ScoreLevel + 5));
        Assert.Equal(6, PlayerPrefs.GetInt(ClassIconLevel.NumCurrentLevel));
        Assert.Equal(0, PlayerPrefs.GetInt(ClassIconLevel.NumLevelReadyForOpen));
    }

    [Fact]
    public void DisastersUsedUpWithAnEggAliveMakeItLaughThenTheLevelReloadsWithTheSkipHint()
    {
        // Starting at 1 makes this loss the second reset, which brings up the skip hint after the
        // reload.
        ClassLevelController.CountReset = 1;
        OpenLevel(5);
        // Tapping the icon and then pressing and releasing at (6, 0) drops the fire. At 170 frames
        // the egg is not yet laughing; by 190 it plays the laugh state and level 5 is still
        // loaded.
        Level.Tap(icon.transform.position.x, icon.transform.position.y);
        Level.Press(6, 0);
        Level.Press(6, 0, false);
        Host.Frames(170);
        Assert.NotEqual(ClassEggAnimation.EggAnimSmeh, egg.anim.PlayedState);
        Host.Frames(20);
        Assert.Equal(ClassEggAnimation.EggAnimSmeh, egg.anim.PlayedState);
        Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);

        // After 240 more frames the level has reloaded and CountReset reads 2. A further 1.5 s
        // shows a live new egg and a dialog offering the next level with only OK enabled, the
        // first-reset flag saved, and the count back at 0.
        Host.Frames(240);
        Assert.Equal(2, ClassLevelController.CountReset);
        Host.Seconds(1.5f);
        Assert.True(egg != null && !egg.isDied);
        ClassSliderYesNo hint = ClassSliderYesNoMain.SliderYesNoMain.transform.Find("Canvas/PanelMove").GetComponent<ClassSliderYesNo>();
        Assert.Contains("NEXT LEVEL", hint.textMain.text);
        Assert.True(hint.butOk.enabled);
        Assert.False(hint.butClose.enabled);
        Assert.Equal(1, PlayerPrefs.GetInt(ClassLevelController.IS_WAS_FIRST_RESET));
        Assert.Equal(0, ClassLevelController.CountReset);
        NoErrors();
    }
}
