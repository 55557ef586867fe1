/*
 * Checks localized texts and the in-level hints against a scripted host. The first test switches
 * Application.systemLanguage, then reads both ClassLocalizeText.GetText and Text components that a
 * ClassLocalizeText rewrites on the next frame. The second test opens level 5 with hint objects,
 * taps a disaster icon, then presses the playfield, and checks what appears and disappears at each
 * step. Language, flags and scene objects carry over within a test, so each group of assertions
 * depends on the steps before it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>J26: languages; J29: hints and the disaster name banner.</summary>
public class LanguageAndHintTests : GameTest
{
    [Fact]
    public void TextsFollowTheDeviceLanguageWithTheFontChangeAndTheNoTextMode()
    {
        // The language is set before any ClassLocalizeText exists, so both the direct lookups and
        // the component added below use Russian.
        Application.systemLanguage = SystemLanguage.Russian;
        Assert.Equal("Потоп", ClassLocalizeText.GetText("FLOOD"));
        // A key with no entry comes back unchanged as the key itself, not as an empty string.
        Assert.Equal("no such key", ClassLocalizeText.GetText("no such key"));
        GameObject label = new GameObject("label");
        Text text = label.AddComponent<Text>();
        text.text = "SWARM";
        // The Text already holds the key when the component is added, so it is the frame below
        // that replaces the key with its translation.
        label.AddComponent<ClassLocalizeText>();
        Host.Frame();
        Assert.Equal("Рой", text.text);

        Application.systemLanguage = SystemLanguage.Portuguese;
        GameObject label2 = new GameObject("label2");
        Text text2 = label2.AddComponent<Text>();
        text2.text = "FLOOD";
        // With isChangeFont set, the same frame also swaps the font and sets fontSize and
        // resizeTextMaxSize, both expected to be 40.
        label2.AddComponent<ClassLocalizeText>().isChangeFont = true;
        Host.Frame();
        Assert.Equal("INUNDAÇÃO", text2.text);
        Assert.Equal("coolvetica", text2.font.name);
        Assert.Equal(40, text2.fontSize);
        Assert.Equal(40, text2.resizeTextMaxSize);

        // IsNoText makes even a known key return an empty string; it is set last so the earlier
        // checks are unaffected.
        ClassFlags.IsNoText = true;
        Assert.Equal("", ClassLocalizeText.GetText("FLOOD"));
    }

    [Fact]
    public void HintsAppearAndGoAsAnIconIsChosenAndTheBannerShowsTheDisasterUntilItEnds()
    {
        Application.systemLanguage = SystemLanguage.Russian;
        ClassFireDisasterIcon icon = null;
        GameObject fingerSelect = null, fingerStart = null, hint = null, numLevel = null;
        ClassPicBoom boom = null;
        // Objects made in the build callback belong to the loaded level scene; the locals capture
        // them for assertions after Host.Frames lets their components start.
        Level.Open(5, () =>
        {
            Level.Egg(0, -2);
            icon = Level.Icon<ClassFireDisasterIcon>(-6);
            icon.flyingFire = Host.Prefab(null, new GameObject("meteor"));
            fingerSelect = new GameObject("fingerSelect");
            fingerSelect.AddComponent<ClassFingerSelect>();
            fingerStart = new GameObject("fingerStart");
            fingerStart.AddComponent<ClassFingerStart>();
            hint = new GameObject("hint");
            hint.AddComponent<ClassHintText>();
            numLevel = new GameObject("numLevel");
            numLevel.transform.position = new Vector3(0, 2, 0);
            numLevel.AddComponent<ClassNumLevel>();
            GameObject pic = new GameObject("picBoom");
            pic.AddComponent<SpriteRenderer>();
            boom = pic.AddComponent<ClassPicBoom>();
        });
        Host.Frames(25);
        Vector3 iconAt = icon.transform.position;
        // The select finger sits 2.2 units right of the icon and the hint is centred on the icon's
        // x, compared to three decimals; the start finger stays hidden until an icon is chosen.
        Assert.Equal(iconAt.x + 2.2f, fingerSelect.transform.position.x, 3);
        Assert.Equal(iconAt.x, hint.transform.position.x, 3);
        Assert.False(fingerStart.activeSelf);
        // After 1.5 s the boom picture has faded in, seen as a non-zero alpha on its material.
        Host.Seconds(1.5f);
        Assert.True(boom.render.material.color.a > 0);

        // Tapping the icon's own world point selects it: the banner shows the localized fire name
        // and the two fingers swap visibility.
        Level.Tap(iconAt.x, iconAt.y);
        ClassNameDisasterSlider banner = ClassNameDisasterSlider.Instance;
        Assert.Equal("Пожар", banner.textDisaster.text);
        Assert.True(banner.textDisaster.enabled);
        Assert.False(fingerSelect.activeSelf);
        Assert.True(fingerStart.activeSelf);
        // Four seconds on, the hint, level number and boom picture have been destroyed; Unity's
        // overloaded == reports destroyed objects as null.
        Host.Seconds(4);
        Assert.True(hint == null);
        Assert.True(numLevel == null);
        Assert.True(boom == null);

        // Pressing the playfield at (2, 0) uses the chosen disaster; two frames later both fingers
        // are destroyed and the banner text is switched off.
        Level.Press(2, 0);
        Host.Frames(2);
        Assert.True(fingerSelect == null);
        Assert.True(fingerStart == null);
        Assert.False(banner.textDisaster.enabled);
        NoErrors();
    }
}
