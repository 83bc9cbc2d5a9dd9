// The start. Unity would load the main menu scene and run its scripts; here the menu is built as
// placeholder objects named as the scripts look them up, run on the engine stand-in for a few
// seconds, Play is pressed as the menu's button would, and what the scripts did is printed.
using System;
using UnityEngine;

class Program
{
    static void Main()
    {
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        GameObject music = new GameObject("BgSound");
        music.AddComponent<AudioSource>();
        music.AddComponent<BgSoundController>();
        new GameObject("LockInApps").AddComponent<LockInApps>();
        new GameObject("applovinListner").AddComponent<applovinEvents>();
        GameObject rateus = new GameObject("Rateus");
        rateus.transform.localPosition = new Vector3(0, 12, 0);
        rateus.AddComponent<rateusDialgue>();
        GameObject controls = new GameObject("Controls");
        GameObject menu = new GameObject("Game");
        menu.AddComponent<AudioSource>();
        game mainMenu = menu.AddComponent<game>();
        mainMenu.controlBtn = controls;

        Host.Run(3f);
        Console.WriteLine("ads initialised: " + GameManager.Instance.isAdInialize + ", banner shown: " + adsManager.Instance.bannerView.isShown);
        if (Preferences.Instance.LevelUnlock == 2)
            Console.WriteLine("played before: rate-us dialogue at " + rateus.transform.localPosition + (rateus.transform.localPosition.y == 0 ? " (slid in)" : " (already shown once, stays hidden)"));
        else
            Console.WriteLine("no game played yet: rate-us dialogue not shown");

        mainMenu.PlayPressed();
        Console.WriteLine("Play pressed: control button hidden " + !controls.activeSelf);
        Host.Frame();
        Console.WriteLine("level loaded: " + Application.loadedLevel + ", music kept: " + (bool)music + ", menu kept: " + (bool)menu);
    }
}
