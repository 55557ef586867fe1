/*
 * Checks the sign-in button, achievement reporting and sign-out against a Play Games platform that
 * the tests control. Achievements made before sign-in land only in PlayerPrefs. After the platform
 * accepts sign-in, a tap reports them, posts the broken-egg count as a score and saves a flag.
 * That flag lets the next start reconnect without a tap.
 */
using GooglePlayGames;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>J24: sign-in, achievements and the broken-egg leaderboard.</summary>
public class SignInTests : GameTest
{
    /// <summary>
    /// Builds a bare sign-in button whose butOwn is the Button on the same object.
    /// </summary>
    static ClassButtonGooglePlay SignInButton()
    {
        GameObject button = new GameObject("butGooglePlay");
        ClassButtonGooglePlay signIn = button.AddComponent<ClassButtonGooglePlay>();
        signIn.butOwn = button.AddComponent<Button>();
        return signIn;
    }

    [Fact]
    public void AchievementsWaitForSignInThenAreReportedWithTheScore()
    {
        SliderPrefab<ClassSliderGPG>("sliderGPG");
        PlayerPrefs.SetInt(Egg.COUNT_BROKEN_EGGS, 7);
        ClassButtonGooglePlay signIn = null;
        Host.Open("Menu", () => { MainCamera(); signIn = SignInButton(); });
        Host.Frame();
        // This tap comes before AcceptSignIn, so sign-in fails: nothing is reported, the button
        // stays usable and no slider appears.
        signIn.OnPointerUp(new PointerEventData());
        Host.Frames(25);
        ClassAchievements.MakeAchiByName(ClassAchievements.USE_FLOOD);
        Assert.Equal(1, PlayerPrefs.GetInt(ClassAchievements.USE_FLOOD));
        Assert.Empty(PlayGamesPlatform.Instance.Progress);
        Assert.True(signIn.butOwn.interactable);
        Assert.Null(GameObject.Find("sliderGPG(Clone)"));

        // After AcceptSignIn a second tap succeeds; the earlier USE_FLOOD achievement is reported
        // at 100 and the stored count of 7 is posted as the score.
        PlayGamesPlatform.Instance.AcceptSignIn();
        signIn.OnPointerUp(new PointerEventData());
        Host.Frames(25);
        Assert.Equal(100, PlayGamesPlatform.Instance.Progress[GPGSIds.achievement_use_flood]);
        Assert.Equal(7, PlayGamesPlatform.Instance.Scores[GPGSIds.leaderboard_broken_eggs]);
        Assert.Equal(1, PlayerPrefs.GetInt(ClassButtonGooglePlay.GooglePlayWasAutorize));
        Assert.NotNull(GameObject.Find("sliderGPG(Clone)"));

        // Once signed in, a new achievement is reported at once, with no frames in between.
        ClassAchievements.MakeAchiByName(ClassAchievements.USE_WIND);
        Assert.Equal(100, PlayGamesPlatform.Instance.Progress[GPGSIds.achievement_use_wind]);
        NoErrors();
    }

    [Fact]
    public void TheNextStartReconnectsQuietlyAndSignOutClearsTheFlag()
    {
        SliderPrefab<ClassSliderGPG>("sliderGPG");
        // The saved flag and an accepting platform make the menu sign in at start without a tap
        // and without opening the slider.
        PlayerPrefs.SetInt(ClassButtonGooglePlay.GooglePlayWasAutorize, 1);
        PlayGamesPlatform.Instance.AcceptSignIn();
        Host.Open("Menu", () => { MainCamera(); SignInButton(); });
        Host.Frames(25);
        Assert.True(Social.localUser.authenticated);
        Assert.Empty(Object.FindObjectsOfType(typeof(ClassSliderGPG)));

        // The signed-in player opens the sign-in slider, which holds the sign-out button.
        ClassSliderGPG slider = Object.Instantiate(Resources.Load<GameObject>("sliderGPG")).GetComponent<ClassSliderGPG>();
        GameObject button = Child(slider.gameObject, "butGoogleOut");
        ClassButtonGoogleOut signOut = button.AddComponent<ClassButtonGoogleOut>();
        signOut.ownBut = button.AddComponent<Button>();
        signOut.slider = slider;
        // Sign-out drops authentication and resets the flag to 0 right away, and the slider is
        // gone a second later.
        Host.Seconds(1);
        signOut.OnPointerUp(new PointerEventData());
        Assert.False(Social.localUser.authenticated);
        Assert.Equal(0, PlayerPrefs.GetInt(ClassButtonGooglePlay.GooglePlayWasAutorize));
        Host.Seconds(1);
        Assert.Null(GameObject.Find("sliderGPG(Clone)"));
        NoErrors();
    }
}
