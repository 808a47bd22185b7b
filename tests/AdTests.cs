/*
 * Checks the ad and pay scripts against the stubbed SDKs: each test makes components through Make
 * and reads back what the stubs and scripts record, such as SwiftSDK.shownAd,
 * AudioListener.volume, callback counts and PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class AdTests : Fresh
{
    [Fact]
    public void FirstAdMangagerInitsTheSdkOnce()
    {
        AdMangager first = Make<AdMangager>();
        // A second AdMangager must neither replace Instance nor init the SDK again.
        Make<AdMangager>();
        Assert.Same(first, AdMangager.Instance);
        Assert.Equal(1, Adunion4Unity.Instance.inits);
    }

    [Fact]
    public void IosVideoAdMutesShowsTheOverlayAndAsksTheSdk()
    {
        Make<AdVedioCallBack>();
        mainbar bar = Make<mainbar>();
        bar.LoadDateObj = new GameObject("LoadDateObj");
        bar.LoadDateObj.SetActive(false);
        Application.platform = RuntimePlatform.IPhonePlayer;
        int paid = 0;
        // On iPhone the video is left to SwiftSDK, whose stub never answers, so the reward
        // callback has not run yet while the sound is muted and LoadDateObj shown.
        AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd02, () => paid++);
        Assert.Equal(22, SwiftSDK.shownAd);
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(bar.LoadDateObj.activeSelf);
        Assert.Equal(0, paid);
    }

    [Fact]
    public void AdsAnswerByPlatform()
    {
        AdMangager manager = Make<AdMangager>();
        Make<AdVedioCallBack>();
        int paid = 0;
        // Before any platform is set here, the reward is paid at once without any ad.
        AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd01, () => paid++);
        Assert.Equal(1, paid);
        Application.platform = RuntimePlatform.Android;
        // With isAndroidDebug on, Android also pays at once and asks for no ad, so shownAd stays
        // 0.
        manager.isAndroidDebug = true;
        AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd01, () => paid++);
        Assert.Equal(2, paid);
        Assert.Equal(0, SwiftSDK.shownAd);
        manager.isAndroidDebug = false;
        // Without it the ad goes to SwiftSDK at position 21 and the reward waits for an answer.
        AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd01, () => paid++);
        Assert.Equal(2, paid);
        Assert.Equal(21, SwiftSDK.shownAd);
        Assert.Equal(1f, AudioListener.volume);
        manager.StartCoroutine(AdTool.ShowAdAndVideoDelay(AdTool.AdShowType.TableScreenAd02, 1f));
        // ShowAdAndVideoDelay waits a second: after 0.5 s nothing new is shown, after 1.1 s
        // TableScreenAd02 has asked for position 11.
        Engine.Play(0.5f);
        Assert.Equal(21, SwiftSDK.shownAd);
        Engine.Play(0.6f);
        Assert.Equal(11, SwiftSDK.shownAd);
    }

    [Fact]
    public void MenuButtonsShowTheirInterstitials()
    {
        Make<AdMangager>();
        Make<AdVedioCallBack>();
        Application.platform = RuntimePlatform.Android;
        // Each button's name picks its interstitial: button_stage03 gives 17, button_battle gives
        // 13.
        AdTool.OnBtnClick(new GameObject("button_stage03"));
        Assert.Equal(17, SwiftSDK.shownAd);
        AdTool.OnBtnClick(new GameObject("button_battle"));
        Assert.Equal(13, SwiftSDK.shownAd);
    }

    [Fact]
    public void WatchedVideoPaysOnceAndBringsTheMusicBack()
    {
        AdVedioCallBack video = Make<AdVedioCallBack>();
        mainbar bar = Make<mainbar>();
        bar.LoadDateObj = new GameObject("LoadDateObj");
        AudioListener.volume = 0f;
        int paid = 0;
        video.SetCallback(() => paid++);
        video.handleResult("1");
        // A repeated success answer must not pay twice; the first one also restores the volume and
        // hides LoadDateObj.
        video.handleResult("1");
        Assert.Equal(1, paid);
        Assert.Equal(1f, AudioListener.volume);
        Assert.False(bar.LoadDateObj.activeSelf);
    }

    [Fact]
    public void PaidAnswerPaysTheItem()
    {
        AdPayCallback pay = Make<AdPayCallback>();
        string item = null;
        pay.SetCallback(id => item = id, () => { });
        // A pay answer reads as result, underscore, item: "1_7" succeeds with item "7" and saves
        // IsPrice as "true".
        pay.handleResult("1_7");
        Assert.Equal("7", item);
        Assert.Equal("true", PlayerPrefs.GetString("IsPrice"));
    }

    [Fact]
    public void FailedAnswersRunOnlyTheFailCallbackOnce()
    {
        AdVedioCallBack video = Make<AdVedioCallBack>();
        int paid = 0, failed = 0;
        video.SetCallback(() => paid++);
        video.SetFailCallback(() => failed++);
        video.handleResult("0");
        video.handleResult("0");
        AdPayCallback pay = Make<AdPayCallback>();
        pay.SetCallback(id => paid++, () => failed++);
        // "0_4" fails, as SwiftSDK.Pay always answers; failed reaches 2, one from the video's
        // repeated "0" and one from this payment.
        pay.handleResult("0_4");
        Assert.Equal(0, paid);
        Assert.Equal(2, failed);
        Assert.Equal(string.Empty, PlayerPrefs.GetString("IsPrice"));
    }

    [Fact]
    public void TwoSumFindsTheFirstPair()
    {
        // Indexes 0 and 1 (1 + 5) are expected rather than 2 and 3 (3 + 3), since the first pair
        // is wanted.
        Assert.Equal(new[] { 0, 1 }, Make<AdMangager>().TwoSum(new[] { 1, 5, 3, 3 }, 6));
    }
}
