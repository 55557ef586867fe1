/*
 * Checks that a ClassBuyCoins label mirrors the balance and that the balance is saved and clamped
 * at zero: 500 minus 800 shows and saves 0, not -300.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The coin balance and the labels that follow it through NotificationCenter.</summary>
public class CoinsTests : GameTest
{
    [Fact]
    public void LabelFollowsTheBalanceWhichIsSavedAndNeverBelowZero()
    {
        GameObject label = new GameObject("coins");
        Text text = label.AddComponent<Text>();
        label.AddComponent<ClassBuyCoins>().countCoins = text;
        Host.Frame();

        ClassCoins.Instance.addCoins(500);
        Assert.Equal("500", text.text);
        ClassCoins.Instance.dedCoins(800);
        Assert.Equal("0", text.text);
        Assert.Equal(0, PlayerPrefs.GetInt(ClassCoins.SAVE_COINS));
    }
}
