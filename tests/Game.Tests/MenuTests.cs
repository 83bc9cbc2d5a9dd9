/*
 * Checks the main menu, saved progress, the ads singleton and the objects that outlive a level
 * load. MainMenu builds what the menu script looks up, places the rate-us dialog at y 12 and hands
 * the script its controls object. Restart between builds acts as a new launch with saved
 * preferences kept. The progress test saves values, restarts, reads them back, and then checks
 * what Reset clears.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    static game MainMenu(out GameObject rateus, out GameObject controls)
    {
        Make("applovinListner", null, typeof(applovinEvents));
        rateus = Make("Rateus", null, typeof(rateusDialgue));
        // y 12 is the dialog's starting spot; the tests read it back to see whether the dialog
        // moved to 0.
        rateus.transform.localPosition = new Vector3(0, 12, 0);
        controls = Make("Controls");
        game mainMenu = Make("Game", null, typeof(AudioSource), typeof(game)).GetComponent<game>();
        mainMenu.controlBtn = controls;
        return mainMenu;
    }

    [Fact]
    public void MainMenuStartsAdsShowsRateUsOnceAndLeadsOn()
    {
        game mainMenu = MainMenu(out GameObject rateus, out GameObject controls);
        Host.Run(3f);
        Assert.True(adsManager.Instance.bannerView.isShown);
        Assert.Equal(12f, rateus.transform.localPosition.y);

        // With LevelUnlock 2 saved, the launch with start 1 moves the dialog to 0 and the one with
        // start 2 leaves it at 12, so it is shown once.
        Preferences.Instance.LevelUnlock = 2;
        for (int start = 1; start <= 2; start++)
        {
            Restart();
            mainMenu = MainMenu(out rateus, out controls);
            Host.Run(3f);
            Assert.Equal(start == 1 ? 0f : 12f, rateus.transform.localPosition.y, 3);
        }

        // Captures console output while Host.Log is on so the restore log can be searched. Stdout
        // is put back afterwards so later output prints normally.
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Host.Log = true;
        mainMenu.restorePressed();
        mainMenu.gameBTN();
        mainMenu.moreFunPressed();
        mainMenu.likeusBtn();
        Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
        Assert.Contains("restore", output.ToString());
        // restore, gameBTN, moreFun and likeus open three URLs in all, while storeBtn loads level
        // 6.
        Assert.Equal(3, Host.OpenedUrls.Count);
        Assert.Equal(6, LevelAfter(() => mainMenu.storeBtn()));
        // A new menu is given a frame before PlayPressed, which hides the controls; level 2 is
        // loaded on the next frame.
        mainMenu = MainMenu(out rateus, out controls);
        Host.Frame();
        mainMenu.PlayPressed();
        Assert.False(controls.activeSelf);
        Host.Frame();
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void ProgressSurvivesRestartEachUnderItsOwnKey()
    {
        // Seven values set through Preferences; after Restart the new singleton must read each
        // back, in this order.
        Preferences.Instance.Level = 3;
        Preferences.Instance.Score = 40;
        Preferences.Instance.RateUs = 1;
        Preferences.Instance.LevelUnlock = 2;
        Preferences.Instance.UnlockFlavour1 = 5;
        Preferences.Instance.UnlockFlavour2 = 6;
        Preferences.Instance.UnlockFlavour3 = 7;
        Make("LockInApps", null, typeof(LockInApps));
        Host.Frame();
        // Passing a default of true proves that LockInApps' first frame stored false, not that the
        // key is missing.
        Assert.False(PlayerPrefsX.GetBool("UNLOCK_REMOVEADS", true));
        PlayerPrefsX.SetBool("UNLOCK_REMOVEADS", true);

        Restart();
        Make("LockInApps", null, typeof(LockInApps));
        Host.Frame();
        Assert.True(PlayerPrefsX.GetBool("UNLOCK_REMOVEADS"));
        Assert.Equal(new[] { 3, 40, 1, 2, 5, 6, 7 }, new[] { Preferences.Instance.Level, Preferences.Instance.Score, Preferences.Instance.RateUs,
            Preferences.Instance.LevelUnlock, Preferences.Instance.UnlockFlavour1, Preferences.Instance.UnlockFlavour2, Preferences.Instance.UnlockFlavour3 });

        // Reset puts these back to 1, 0, 1, 1 and deletes the remove-ads key.
        Preferences.Instance.Reset();
        Assert.Equal(new[] { 1, 0, 1, 1 }, new[] { Preferences.Instance.Level, Preferences.Instance.Score, Preferences.Instance.LevelUnlock, Preferences.Instance.UnlockFlavour2 });
        Assert.False(PlayerPrefs.HasKey("UNLOCK_REMOVEADS"));
    }

    [Fact]
    public void AdsLoadOnceShowAndAppLovinEventsReachTheGame()
    {
        adsManager.Instance.intializeAllAds();
        // A second call does not preload AppLovin again.
        adsManager.Instance.intializeAllAds();
        Assert.Equal(1, AppLovin.preloadedCount);
        adsManager.Instance.visibleAdmob();
        Assert.True(adsManager.Instance.bannerView.isShown);
        GoogleMobileAds.Api.InterstitialAd first = adsManager.Instance.interstitial;
        // Showing the interstitial shows the loaded one and leaves a new, loaded, unshown one in
        // its place.
        adsManager.Instance.showAdmobIntertitial();
        Assert.True(first.isShown);
        Assert.True(adsManager.Instance.interstitial.IsLoaded() && !adsManager.Instance.interstitial.isShown);

        Make("applovinListner", null, typeof(applovinEvents));
        // With the listener and Scene4 present, the first frame shows one AppLovin ad and preloads
        // another. The next frame stores 10 under btn0, and 1.1 s later there is a third preload.
        Make("Game", null, typeof(AudioSource), typeof(Scene4));
        Host.Frame();
        Assert.Equal(1, AppLovin.shownCount);
        Assert.Equal(2, AppLovin.preloadedCount);
        Host.Frame();
        Assert.Equal(10, PlayerPrefs.GetInt("btn0"));
        Host.Run(1.1f);
        Assert.Equal(3, AppLovin.preloadedCount);
    }

    [Fact]
    public void MusicAndKeptObjectsSurviveALevelLoad()
    {
        GameObject music = Make("BgSound", null, typeof(AudioSource), typeof(BgSoundController));
        GameObject kept = Make("Kept", null, typeof(dontDestroy));
        GameObject other = Make("Other");
        Host.Frame();
        // Loading level 2 removes the plain object but keeps BgSound and the dontDestroy object.
        Application.LoadLevel(2);
        Host.Frame();
        Assert.True(music && kept);
        Assert.False(other);

        // A second BgSound is gone at once, and the first stays BgSoundController.Instance.
        GameObject second = Make("BgSound", null, typeof(AudioSource), typeof(BgSoundController));
        Assert.False(second);
        Assert.Same(music.GetComponent<BgSoundController>(), BgSoundController.Instance);
    }
}
