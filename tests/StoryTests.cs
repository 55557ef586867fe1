/*
 * Builds the story and menu scenes by hand and checks that their parts start off screen and slide
 * to where they were placed. Part puts each piece at its home position with timeGo 5, so after a
 * wait the tests compare positions with those coordinates.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>J25: the story and the main menu's title and panel.</summary>
public class StoryTests : GameTest
{
    static T Part<T>(string name, float x, float y) where T : ClassBasePartStory
    {
        GameObject part = new GameObject(name);
        part.AddComponent<Image>();
        part.transform.position = new Vector3(x, y, 0);
        T story = part.AddComponent<T>();
        story.timeGo = 5;
        return story;
    }

    [Fact]
    public void PartsSlideHomeATapFinishesThemAndNextStartsLevelOne()
    {
        ClassPartStory1 part1 = null; ClassPartStory2 part2 = null; ClassPartStory3 part3 = null;
        ClassButStoryNext next = null;
        Host.Open("Story", () =>
        {
            MainCamera();
            new GameObject("story").AddComponent<ClassStory>();
            part1 = Part<ClassPartStory1>("part1", -2, 1);
            part2 = Part<ClassPartStory2>("part2", 0, 2);
            part3 = Part<ClassPartStory3>("part3", 2, 1);
            Part<ClassPartStory4>("part4", 0, 0);
            next = Part<ClassPartStoryButton>("next", 0, -3).gameObject.AddComponent<ClassButStoryNext>();
        });
        Host.Frame();
        // One frame after start each part has been moved off screen: part 1 to the left, part 2
        // above and part 3 to the right.
        Assert.True(part1.transform.position.x < -8.9f);
        Assert.True(part2.transform.position.y > 5);
        Assert.True(part3.transform.position.x > 8.9f);

        // After one second part 2 is still above home; holding the mouse then puts every part home
        // within 12 frames.
        Host.Seconds(1);
        Assert.True(part2.transform.position.y > 2.01f);
        Input.MouseHeld = true;
        Host.Frames(12);
        Assert.Equal(new Vector3(-2, 1, 0), part1.transform.position);
        Assert.Equal(new Vector3(0, 2, 0), part2.transform.position);
        Assert.Equal(new Vector3(2, 1, 0), part3.transform.position);

        // startLevel_1 records that the story was seen and loads build index 1.
        next.startLevel_1();
        Host.Seconds(1);
        Assert.Equal(1, PlayerPrefs.GetInt(ClassIconLevel.IsStoryWas));
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        NoErrors();
    }

    [Fact]
    public void MenuTitleAndPanelSlideInAndTheMenuMusicStarts()
    {
        ClassNameMenu title = null; ClassMovePanelButtonMenu panel = null;
        var music = new AudioClip();
        Host.Open("Menu", () =>
        {
            MainCamera();
            title = Part<ClassNameMenu>("title", 0, 3);
            title.soundMus = music;
            panel = Part<ClassMovePanelButtonMenu>("panel", 0, -3);
        });
        Host.Frame();
        Assert.True(title.transform.position.y > 5);
        Assert.True(panel.transform.position.y < -5);

        // The music object appears between 1.1 and 1.3 seconds, playing the clip given to the
        // title.
        Host.Seconds(1.1f);
        Assert.Null(GameObject.Find("ClassMusic"));
        Host.Seconds(0.2f);
        AudioSource source = GameObject.Find("ClassMusic").GetComponent<AudioSource>();
        Assert.Same(music, source.clip);
        Assert.True(source.isPlaying);

        // Four more seconds bring the title and panel back to exactly the positions Part gave
        // them.
        Host.Seconds(4);
        Assert.Equal(new Vector3(0, 3, 0), title.transform.position);
        Assert.Equal(new Vector3(0, -3, 0), panel.transform.position);
        NoErrors();
    }
}
