/*
 * Runs the first scene through the preloader into the menu under three ad outcomes: loaded, failed
 * and never answering. A completed start counts one launch on both counters.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>J01: the start, from the first scene the example builds.</summary>
public class StartUpTests : GameTest
{
    [Fact]
    public void MenuAdLoadsThenTheMenuFadesInAndLaunchesAreCounted()
    {
        FirstScene.Build();
        Host.Frames(10);
        Assert.True(ClassAdMobeMenu.Instance.menuAd.IsLoaded());
        Assert.Equal("Preloader", SceneManager.GetActiveScene().name);

        Host.Seconds(3);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.Equal(1, ClassPreloader.GetCountGameLoaded());
        Assert.Equal(1, ClassPreloader.GetCountGameLoadedForRate());
        NoErrors();
    }

    [Fact]
    public void AFailedAdIsDroppedAndTheMenuStartsAtTheFirstPoll()
    {
        // When ad loads fail, the menu ad is dropped to null and the menu is already up by 2.5
        // seconds.
        MobileAds.FailLoads = true;
        FirstScene.Build();
        Host.Seconds(2.5f);
        Assert.Null(ClassAdMobeMenu.Instance.menuAd);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void AnAdThatNeverAnswersIsPolledFourteenTimesThenTheMenuStarts()
    {
        FirstScene.Build();
        Host.Frame();
        // The ad service never answers this request.
        ClassAdMobeMenu.Instance.menuAd = new InterstitialAd("no answer");
        Host.Seconds(14.5f);
        Assert.Equal("Preloader", SceneManager.GetActiveScene().name);

        Host.Seconds(2.5f);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.Equal(1, ClassPreloader.GetCountGameLoaded());
    }
}
