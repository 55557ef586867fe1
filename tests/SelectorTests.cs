/*
 * Builds a Selector_1 scene from code, with a scrolling list of level icons stacked 1.5 apart. It
 * checks how saved PlayerPrefs progress sets each icon's pictures, how taps and drags reach the
 * icons and the list, and where the canvas buttons lead. OpenSelector fills the icons and list
 * fields that each test reads afterwards.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>J03: the level selector.</summary>
public class SelectorTests : GameTest
{
    /// <summary>
    /// Indexed by level number: slot 0 is left empty so that icons[n] is level n.
    /// </summary>
    ClassIconLevel[] icons;
    ClassSelectorScroll list;

    /// <summary>
    /// Registers a salute prefab, then builds count icons, with icon n at y = 2 - (n - 1) * 1.5.
    /// For three levels that gives y values of 2, 0.5 and -1. list.maxY is -10, the lowest position
    /// the drag test reaches. Three frames then let the icons apply their saved state.
    /// </summary>
    void OpenSelector(int count)
    {
        GameObject salute = Host.Prefab(null, new GameObject("salute"));
        icons = new ClassIconLevel[count + 1];
        Host.Open("Selector_1", () =>
        {
            SelectorScene();
            new GameObject("controller").AddComponent<ClassControllerIconLevelSelector>();
            GameObject scroll = new GameObject("list");
            list = scroll.AddComponent<ClassSelectorScroll>();
            list.maxY = -10;
            list.textDebug = Child(scroll, "debug").AddComponent<Text>();
            for (int n = 1; n <= count; n++)
            {
                GameObject icon = Child(scroll, "level" + n);
                icon.transform.position = new Vector3(0, 2 - (n - 1) * 1.5f, 0);
                icon.AddComponent<CircleCollider2D>();
                ClassIconLevel level = icons[n] = icon.AddComponent<ClassIconLevel>();
                level.numLevel = n;
                level.openLevelSalute = salute;
                level.picClose = Child(icon, "close");
                level.picCurrent = Child(icon, "current");
                level.picSvet = Child(icon, "svet");
                level.picOpen = Child(icon, "open");
                level.picPassed = Child(icon, "passed");
                level.imageOpen = level.picOpen.AddComponent<Image>();
                level.imagePassed = level.picPassed.AddComponent<Image>();
                level.textLevelOpen = Child(icon, "textOpen").AddComponent<Text>();
                level.textLevelPassed = Child(icon, "textPassed").AddComponent<Text>();
            }
        });
        Host.Frames(3);
    }

    /// <summary>
    /// A tap is a press and a release, each followed by a frame so the icon sees them in separate
    /// updates.
    /// </summary>
    static void Tap(ClassIconLevel icon)
    {
        icon.gameObject.SendMessage("OnMouseDown");
        Host.Frame();
        icon.gameObject.SendMessage("OnMouseUp");
        Host.Frame();
    }

    [Fact]
    public void IconsShowSavedProgressAndATapOnAnOpenLevelLoadsIt()
    {
        // Level 1 is passed, level 2 is open and current, and level 3 is untouched, so level 3
        // shows picClose and hides its open text.
        PlayerPrefs.SetInt(ClassIconLevel.PassedLevel + 1, 1);
        PlayerPrefs.SetInt(ClassIconLevel.NoSkipLevel + 1, 1);
        PlayerPrefs.SetInt(ClassIconLevel.OpenLevel + 2, 1);
        PlayerPrefs.SetInt(ClassIconLevel.NumCurrentLevel, 2);
        OpenSelector(3);
        Assert.True(icons[1].picPassed.activeSelf);
        Assert.False(icons[1].picCurrent.activeSelf);
        Assert.True(icons[2].picOpen.activeSelf);
        Assert.True(icons[2].picCurrent.activeSelf);
        Assert.True(icons[3].picClose.activeSelf);
        Assert.False(icons[3].textLevelOpen.enabled);

        // Tapping the closed level 3 keeps the selector, while tapping the open level 2 loads
        // build index 2.
        Tap(icons[3]);
        Host.Seconds(1);
        Assert.Equal("Selector_1", SceneManager.GetActiveScene().name);

        Tap(icons[2]);
        Host.Seconds(1);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        NoErrors();
    }

    [Fact]
    public void ALevelQueuedByAWinOpensAndBecomesCurrent()
    {
        PlayerPrefs.SetInt(ClassIconLevel.PassedLevel + 1, 1);
        PlayerPrefs.SetInt(ClassIconLevel.NoSkipLevel + 1, 1);
        PlayerPrefs.SetInt(ClassIconLevel.NumCurrentLevel, 1);
        // A level queued for opening starts closed. Within 2 s it turns open and current, is saved
        // as open and current, and the queue entry is reset to 0.
        PlayerPrefs.SetInt(ClassIconLevel.NumLevelReadyForOpen, 2);
        OpenSelector(3);
        Assert.True(icons[2].picClose.activeSelf);

        Host.Seconds(2);
        Assert.True(icons[2].picOpen.activeSelf);
        Assert.True(icons[2].picCurrent.activeSelf);
        Assert.False(icons[1].picCurrent.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt(ClassIconLevel.OpenLevel + 2));
        Assert.Equal(2, PlayerPrefs.GetInt(ClassIconLevel.NumCurrentLevel));
        Assert.Equal(0, PlayerPrefs.GetInt(ClassIconLevel.NumLevelReadyForOpen));
        NoErrors();
    }

    [Fact]
    public void TheListDragsWithinItsBoundsADragCancelsATapAndLevelOneOpensTheStory()
    {
        OpenSelector(3);
        Assert.Equal(0, list.transform.position.y, 3);

        // Pressing icon 1 and moving the mouse down 200 pixels drags the list below -1, and
        // pulling on to -5000 stops it at -10.
        Input.mousePosition = new Vector3(500, 600, 0);
        Input.MouseHeld = true;
        icons[1].gameObject.SendMessage("OnMouseDown");
        Host.Frame();
        Input.mousePosition = new Vector3(500, 400, 0);
        Host.Frame();
        float dragged = list.transform.position.y;
        Assert.True(dragged < -1);
        icons[1].gameObject.SendMessage("OnMouseUp");
        Input.mousePosition = new Vector3(500, -5000, 0);
        Host.Frame();
        Assert.Equal(-10, list.transform.position.y, 3);
        // After release the list stays at -10, the tap loads no level and icon 1 is inactive.
        Input.MouseHeld = false;
        Host.Seconds(1);
        Assert.Equal(-10, list.transform.position.y, 3);
        Assert.Equal("Selector_1", SceneManager.GetActiveScene().name);
        Assert.False(icons[1].gameObject.activeSelf);

        // Dragging far up stops the list at 0, and a plain tap on level 1 then opens Story.
        Input.MouseHeld = true;
        Host.Frame();
        Input.mousePosition = new Vector3(500, 5000, 0);
        Host.Frame();
        Input.MouseHeld = false;
        Host.Frames(2);
        Assert.Equal(0, list.transform.position.y, 3);
        Tap(icons[1]);
        Host.Seconds(1);
        Assert.Equal("Story", SceneManager.GetActiveScene().name);
        NoErrors();
    }

    [Fact]
    public void SelectorButtonsGoBackOpenTheStoreAndTheCoinShop()
    {
        OpenSelector(1);
        ((ClassSelectorCanvasMenu)Object.FindObjectsOfType(typeof(ClassSelectorCanvasMenu))[0]).onClickMenu();
        Host.Seconds(1);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);

        OpenSelector(1);
        ClassSelectorCanvasMenu canvas = (ClassSelectorCanvasMenu)Object.FindObjectsOfType(typeof(ClassSelectorCanvasMenu))[0];
        // Rate opens exactly one store URL. Broken eggs shows no Play Games screen while signed
        // out. Coins opens Shop on the COINTS tab.
        canvas.onClickRate();
        Assert.Equal("https://play.google.com/store/apps/details?id=com.example.dws", Assert.Single(Application.OpenedURLs));
        canvas.onClickBrokenEggs();
        Assert.Empty(GooglePlayGames.PlayGamesPlatform.Instance.ShownUI);
        canvas.onClickCoins();
        Host.Seconds(1);
        Assert.Equal("Shop", SceneManager.GetActiveScene().name);
        Assert.Equal(ClassShopScroll.COINTS, PlayerPrefs.GetString(ClassShopScroll.PREFS_NAME_OPEN, ""));
        NoErrors();
    }
}
