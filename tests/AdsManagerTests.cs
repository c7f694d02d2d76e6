/*
 * Checks AdsManager against the stub ads: each test captures console output and matches the lines
 * the stubs print, and the reward test also checks hint counts in GameData, PlayerPrefs and the
 * text component.
 */
using System;
using System.IO;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Velrotra_blockout;
using Xunit;

// AdsManager.loaded and RewardBasedVideoAd.Instance are shared statics: one game is started once,
// with no ad filled during its Start, and each test takes its own ad from there.
public class AdsManagerTests
{
    static readonly GameObject game = new GameObject();
    static readonly Text tipText = game.AddComponent<Text>();
    static readonly AdsManager ads;

    static AdsManagerTests()
    {
        game.AddComponent<Main>().tipText = tipText;
        ads = game.AddComponent<AdsManager>();
        MobileAds.NoFill = true;
        game.SendMessage("Start");
        MobileAds.NoFill = false;
    }

    readonly StringWriter output = new StringWriter();

    public AdsManagerTests()
    {
        // xUnit makes a new instance for each test, so every test reads only output written since
        // it began.
        Console.SetOut(output);
    }

    static void startSecondAdsManager()
    {
        new GameObject().AddComponent<AdsManager>().gameObject.SendMessage("Start");
    }

    [Fact]
    public void SecondStartSetsUpNothing()
    {
        startSecondAdsManager();
        // Empty output means this Start called no Initialize and showed, hid or destroyed no ad,
        // since each of those stub calls prints a line.
        Assert.Equal("", output.ToString());
    }

    [Fact]
    public void CheckBannerShowsBannerOnlyWhenNoneLoaded()
    {
        ads.CheckBanner();
        Assert.Matches("^BannerView .+ destroyed\nBannerView .+ shown\n$", output.ToString());
        output.GetStringBuilder().Clear();
        ads.CheckBanner();
        Assert.Equal("", output.ToString());
    }

    [Fact]
    public void InterstitialHidesBannerWhileShown()
    {
        ads.ShowInterstitial();
        // The first call must print no shown line; the second expects the banner hidden, the
        // interstitial shown, any lines, then the banner shown again.
        Assert.DoesNotContain("shown", output.ToString());
        output.GetStringBuilder().Clear();
        ads.ShowInterstitial();
        Assert.Matches("^BannerView .+ hidden\nInterstitialAd .+ shown\n(.+\n)*BannerView .+ shown\n$", output.ToString());
    }

    [Fact]
    public void RewardedVideoGivesOneHint()
    {
        int before = GameData.getInstance().tipRemain;
        ads.ShowRewardBasedVideo();
        Assert.Equal(before, GameData.instance.tipRemain);
        Assert.True(ads.IsRewardLoaded());

        // After a second manager starts, the next show must add exactly one hint, stored in
        // PlayerPrefs and written to tipText.
        startSecondAdsManager();
        ads.ShowRewardBasedVideo();
        Assert.Equal(before + 1, GameData.instance.tipRemain);
        Assert.Equal(before + 1, PlayerPrefs.GetInt("tipRemain"));
        Assert.Equal((before + 1).ToString(), tipText.text);
        Assert.True(ads.IsRewardLoaded());
    }

    [Fact]
    public void OnDestroyDestroysBannerAndInterstitial()
    {
        game.SendMessage("OnDestroy");
        Assert.Matches("^BannerView .+ destroyed\nInterstitialAd .+ destroyed\n$", output.ToString());
    }
}
