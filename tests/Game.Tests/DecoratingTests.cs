/*
 * Drives the decorating and serving scenes (Scene4, Freezing, burgerMaking and pattieMaking)
 * through their choices, cooking, eating, screenshots and exits. Each test builds placeholder
 * objects named as the scripts find them, with Table adding the parts every scene shares. It then
 * calls the scripts' button handlers directly, steps simulated time and clicks at world points.
 * Unlocks are checked twice, once in a scene and once again after Restart and a rebuilt scene, to
 * show that they were saved. CountClones counts eaten bites, and TwoScreenshots and PngSize check
 * the image files.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class DecoratingTests : SceneTest
{
    /// <summary>
    /// These are the component sets that MakeAll gives to button placeholders and to sprite
    /// placeholders.
    /// </summary>
    static readonly Type[] Button = { typeof(tk2dButton), typeof(MeshRenderer) };
    static readonly Type[] Sprite = { typeof(MeshRenderer), typeof(tk2dSprite) };

    /// <summary>
    /// Loads name1 to name count; with the Resources stub each is a new sprite named by its path,
    /// so Art("salad", 3) gives salad1, salad2 and salad3.
    /// </summary>
    static Sprite[] Art(string name, int count)
    {
        Sprite[] art = new Sprite[count];
        for (int i = 0; i < count; i++) art[i] = Resources.Load<Sprite>(name + (i + 1));
        return art;
    }

    // What every decorating scene has: the buttons, the sparks, the bite and the ad listener.
    static void Table()
    {
        MakeAll(Button, "next", "prev");
        MakeAll(new[] { typeof(AudioSource) }, "SPARKLE (2)", "eatSOund", "stovesound", "Completion Sound");
        GameObject sparks = Make("Sparks");
        // The three sparks are children of Sparks, not top-level objects.
        for (int i = 0; i < 3; i++) Make("spark" + i, sparks, typeof(ParticleSystem));
        Make("Flame", null, typeof(ParticleSystem));
        // Bites are copies of this mask, so each bite shows up as mask(Clone).
        Make("mask", null, typeof(SpriteRenderer)).transform.position = new Vector3(-6, 4, 0);
        Make("applovinListner", null, typeof(applovinEvents));
    }


    static int CountClones()
    {
        int n = 0;
        // Each counted clone is renamed bite so that the next Find reaches a different one. A
        // later call therefore counts only new bites: one click gives 1 even if earlier bites
        // exist.
        while (GameObject.Find("mask(Clone)") != null) { GameObject.Find("mask(Clone)").name = "bite"; n++; }
        return n;
    }

    // Two screenshots in a row: each is kept in the phone's data folder, and the indicator stops once it is written.
    static void TwoScreenshots(Action screenshot)
    {
        // Old files are deleted first, so the Exists check proves this run wrote them; the nth
        // call is expected to write ScreenShot n.
        for (int n = 1; n <= 2; n++) File.Delete(Path.Combine(Application.persistentDataPath, "ScreenShot" + n + ".png"));
        for (int n = 1; n <= 2; n++)
        {
            screenshot();
            // The file and the stopped indicator are checked only after one frame has run.
            Host.Frame();
            Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "ScreenShot" + n + ".png")));
            Assert.False(Host.ActivityIndicatorRunning);
        }
    }

    static Scene4 Serving()
    {
        Table();
        MakeAll(new[] { typeof(MeshRenderer) }, "LOCK1", "LOCK2", "LOCK3");
        MakeAll(new[] { typeof(SpriteRenderer) }, "salad", "drink");
        MakeAll(new Type[0], "ButtonsBar", "FinalSceneBtns", "JuiceWater", "orange");
        Make("SparkSound", null, typeof(AudioSource));
        Make("eatSound", null, typeof(AudioSource));
        Make("Fireworks", null, typeof(EllipsoidParticleEmitter), typeof(ParticleRenderer));
        MakeAll(new[] { typeof(ParticleSystem) }, "Burst (6)", "lickParticle");
        // The eating target starts disabled, at the point where the eating click lands.
        Make("RECT", null, typeof(BoxCollider)).GetComponent<BoxCollider>().enabled = false;
        GameObject.Find("RECT").transform.position = new Vector3(2, -1, 0);
        Make("dummyRect", null, typeof(tk2dButton));
        GameObject bowl = Make("bowlItem3");
        // The straw is a child of bowlItem3.
        Make("straw", bowl);
        Scene4 scene = Make("Game", null, typeof(AudioSource), typeof(Scene4)).GetComponent<Scene4>();
        // Selection 1 opens dialgues[0] (salads) and selection 2 opens dialgues[1] (drinks), as
        // the checks below show.
        scene.dialgues = new[] { Make("salads"), Make("drinks") };
        scene.sprSalad = Art("salad", 3);
        scene.sprDrinks = Art("drink", 3);
        scene.fbbtn = Make("fb");
        scene.replaybtn = Make("replay");
        scene.screenshotBtn = Make("screenshotBtn");
        scene.finalSceneEatBtn = Make("finalEat");
        return scene;
    }

    [Fact]
    public void ServingChoosesEatsTakesScreenshotsAndUnlocks()
    {
        Environment.SetEnvironmentVariable("TEMP", Path.GetTempPath());
        // The file is deleted beforehand, so the read at the end proves capimage wrote screen2.png
        // in this run.
        File.Delete(Path.Combine(Application.dataPath, "screen2.png"));
        Scene4 scene = Serving();
        Host.Run(2f);
        scene.btnSelectionnnnn(1);
        Host.Run(0.5f);
        Assert.Equal(0.23f, scene.dialgues[0].transform.localPosition.y, 2);
        scene.onItemsPresss(3);
        // Item 3 in the salad list shows the third loaded sprite, salad3.
        Assert.Equal("salad3", Get<SpriteRenderer>("salad").sprite.name);
        scene.btnSelectionnnnn(2);
        scene.onItemsPresss(2);
        Assert.Equal("drink2", Get<SpriteRenderer>("drink").sprite.name);
        // Next is on once both a salad and a drink are chosen.
        Assert.True(Get<tk2dButton>("next").enabled);

        scene.nextBtn();
        Host.Run(0.5f);
        // Next unlocks the second lock (its renderer off) and leaves the first one locked.
        Assert.False(Get<MeshRenderer>("LOCK2").enabled);
        Assert.True(Get<MeshRenderer>("LOCK1").enabled);
        // A click on the eating target makes one bite, plays the eat sound and starts the lick
        // particles.
        Click(new Vector3(2, -1, 0));
        Assert.Equal(1, CountClones());
        Assert.True(Get<AudioSource>("eatSound").isPlaying);
        Assert.True(Get<ParticleSystem>("lickParticle").isPlaying);

        TwoScreenshots(scene.screenshot);
        scene.capimage();
        // The captured image must be the stub's screen size, 960 by 640; afterwards all four final
        // buttons are shown again and the indicator is stopped.
        Assert.Equal(new[] { Screen.width, Screen.height }, PngSize(File.ReadAllBytes(Path.Combine(Application.dataPath, "screen2.png"))));
        Assert.True(scene.fbbtn.activeSelf && scene.screenshotBtn.activeSelf && scene.finalSceneEatBtn.activeSelf && scene.replaybtn.activeSelf);
        Assert.False(Host.ActivityIndicatorRunning);

        // The loop licks at most 11 times and stops as soon as dummyRect turns off; by then the
        // juice is gone and orange is destroyed.
        for (int lick = 0; lick < 11 && Get<tk2dButton>("dummyRect").enabled; lick++) scene.licking();
        Assert.False(Get<tk2dButton>("dummyRect").enabled);
        Assert.True(GameObject.Find("JuiceWater").transform.localScale.y <= 0);
        Assert.Null(GameObject.Find("orange"));

        Assert.Equal(1, LevelAfter(() => scene.replayBtnPressed()));
        Restart();
        scene = Serving();
        Host.Frame();
        // In the rebuilt scene the second lock is still off, so the unlock was saved.
        Assert.False(Get<MeshRenderer>("LOCK2").enabled);
        // Home and replay both load level 1.
        Assert.Equal(1, LevelAfter(() => scene.homeBtn()));
    }

    static int[] PngSize(byte[] png)
    {
        // PNG keeps width and height as big-endian 32-bit integers at bytes 16 to 19 and 20 to 23,
        // right after the 8-byte signature and the IHDR chunk's length and type. For a width of
        // 960 the bytes are 0, 0, 3 and 192.
        return new[] { png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19], png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23] };
    }

    [Fact]
    public void FreezingThenToppingsPlacedAndEaten()
    {
        Table();
        MakeAll(new[] { typeof(tk2dSprite) }, "fire (2)", "ScreenToppings", "ScreenBear");
        MakeAll(Sprite, "fire (1)");
        Make("bgSprRend (3)", null, typeof(SpriteRenderer));
        Make("pattyBtn", null, typeof(MeshRenderer), typeof(tk2dButton), typeof(rotateEffect1));
        Make("onBtn", null, typeof(tk2dButton));
        MakeAll(new Type[0], "dialog1", "dialog2", "eat");
        GameObject donut = Make("donutMaterial", null, typeof(BoxCollider));
        donut.transform.position = new Vector3(2, -1, 0);
        Freezing scene = Make("Game", null, typeof(AudioSource), typeof(Freezing)).GetComponent<Freezing>();
        scene.dialgues = new[] { Make("cooked"), Make("toppings"), Make("candies"), Make("expressions"), Make("bears") };
        Host.Run(15f);
        // After 15 s next is still off and the fire is still bright.
        Assert.False(Get<tk2dButton>("next").enabled);
        Assert.True(Get<tk2dSprite>("fire (2)").color.a > 0.5f);
        Host.Run(6f);
        // Six seconds later, next has slid in.
        Assert.Equal(2.680884f, GameObject.Find("next").transform.localPosition.x, 2);

        scene.btnSelection(5);
        scene.onItemsPress(4);
        // Selection 5 is the bears list, and its item 4 sets the screen bear.
        Assert.Equal("bear (4)", SpriteOf("ScreenBear"));
        Host.Run(1f);
        scene.btnSelection(2);
        Host.Run(0.5f);
        Assert.Equal(-1.29f, scene.dialgues[1].transform.localPosition.y, 2);
        // A click before any topping is chosen adds nothing to the donut.
        Click(donut.transform.position);
        Assert.Equal(0, donut.transform.childCount);
        scene.onItemsPress(3);
        Click(donut.transform.position);
        // Each placed topping or candy becomes a child of the donut, in the order placed.
        Assert.Equal("topping (3)", donut.transform.GetChild(0).GetComponent<tk2dSprite>().CurrentSprite.name);
        scene.btnSelection(3);
        scene.onItemsPress(1);
        Click(donut.transform.position);
        Assert.Equal("candies (1)", donut.transform.GetChild(1).GetComponent<tk2dSprite>().CurrentSprite.name);
        scene.btnSelection(4);
        scene.crossBtn();
        Host.Run(1f);
        // The cross button slides the open expressions dialogue up out of view.
        Assert.Equal(9.49f, scene.dialgues[3].transform.localPosition.y, 2);
        // No bites exist before the eat button is pressed.
        Assert.Equal(0, CountClones());
        TwoScreenshots(scene.screenshot);

        scene.OvenSwitch();
        Host.Run(3f);
        // With the oven switched on, the fire fades to about 0.42 alpha within 3 s.
        Assert.Equal(0.42f, Get<tk2dSprite>("fire (1)").color.a, 2);

        scene.eatBtn();
        Click(donut.transform.position);
        Assert.Equal(1, CountClones());
        Assert.True(Get<AudioSource>("eatSOund").isPlaying);
        Assert.Equal(5, LevelAfter(() => scene.nextBtn()));
    }

    static burgerMaking CandyMaker()
    {
        Table();
        // Each of lock4 to lock6 is a child of its own Unlock object.
        for (int i = 4; i <= 6; i++) Make("lock" + i, Make("Unlock" + i), typeof(MeshRenderer));
        MakeAll(new[] { typeof(tk2dSprite) }, "Flavour", "Freeze1", "Freeze2", "pattieCook");
        MakeAll(Sprite, "mould", "cream", "fruits", "face");
        for (int i = 1; i <= 6; i++)
        {
            GameObject candies = Make("candyShape" + i);
            for (int j = 0; j < 4; j++) Make("candy" + j, candies, typeof(tk2dSprite));
        }
        for (int i = 1; i <= 4; i++) Make("shape" + i);
        MakeAll(new Type[0], "Pan", "Window", "next1", "eat");
        GameObject.Find("eat").AddComponent<MeshRenderer>();
        Make("pattyBtn", null, typeof(tk2dButton));
        Make("onBtn", null, typeof(tk2dButton));
        Make("offbtn", null, typeof(tk2dButton), typeof(scaleFast)).GetComponent<scaleFast>().enabled = false;
        // The off button starts unusable, so enabling it later is what the cooking test checks.
        Get<tk2dButton>("offbtn").enabled = false;
        Make("rect", null, typeof(BoxCollider)).transform.position = new Vector3(2, -1, 0);
        burgerMaking scene = Make("Game", null, typeof(AudioSource), typeof(burgerMaking)).GetComponent<burgerMaking>();
        scene.dialgues = new[] { Make("candy"), Make("candy2"), Make("creams"), Make("fruit"), Make("faces") };
        scene.shapes = new GameObject[6];
        for (int i = 0; i < 6; i++) scene.shapes[i] = Make("mouldShape" + i);
        return scene;
    }

    [Fact]
    public void CandyMakerUnlocksFillsFreezesDecoratesCooksAndIsEaten()
    {
        burgerMaking scene = CandyMaker();
        Host.Frame();
        scene.btnSelection(1);
        scene.onItemsPress(4);
        // Pressing locked candy 4 leaves the mould sprite unchanged.
        Assert.Equal("", SpriteOf("mould"));
        Host.Run(0.5f);
        // Half a second later lock 4 is gone while lock 5 stays.
        Assert.False(Get<MeshRenderer>("lock4").enabled);
        Assert.True(Get<MeshRenderer>("lock5").enabled);
        scene.onItemsPress(1);
        scene.btnSelection(1);
        scene.onItemsPress(2);
        // Candy item n shows shapes[n - 1], so item 2 shows shapes[1] and hides shapes[0].
        Assert.True(scene.shapes[1].activeSelf && !scene.shapes[0].activeSelf);

        Restart();
        scene = CandyMaker();
        Host.Frame();
        // After Restart the scene is rebuilt and lock 4 is still off, which shows the unlock was
        // saved.
        Assert.False(Get<MeshRenderer>("lock4").enabled);
        // The flavour is set before the candy is chosen; it picks the candy sprites, so flavour 2
        // with candy 4 gives candy4 (2).
        GameManager.Instance.selectedFlavour = 2;
        scene.btnSelection(1);
        scene.onItemsPress(4);
        Assert.Equal("candy (4)", SpriteOf("mould"));
        Assert.True(scene.shapes[3].activeSelf && !scene.shapes[0].activeSelf);
        Assert.Equal("candy4 (2)", GameObject.Find("candyShape4").transform.GetChild(3).GetComponent<tk2dSprite>().CurrentSprite.name);
        Host.Run(14f);
        Assert.Equal(2.680884f, GameObject.Find("next").transform.localPosition.x, 2);
        // After 14 s next has slid in and shape2 is mirrored, with a scale x of -1.
        Assert.Equal(-1f, GameObject.Find("shape2").transform.localScale.x, 2);

        scene.nextBtn();
        Host.Run(19f);
        // This is 19 s after next, when the window has opened to 1.9, the freeze frost shows, and
        // next1 has slid in.
        Assert.Equal(1.9f, GameObject.Find("Window").transform.localScale.x, 2);
        Assert.True(Get<tk2dSprite>("Freeze1").color.a > 0);
        Assert.Equal(8.63f, GameObject.Find("next1").transform.localPosition.x, 2);

        scene.btnSelection(3);
        scene.onItemsPress(2);
        scene.btnSelection(4);
        scene.onItemsPress(1);
        // Next is switched off by hand so that the check below proves choosing the face turns it
        // on again.
        Get<tk2dButton>("next").enabled = false;
        scene.btnSelection(5);
        scene.onItemsPress(3);
        Assert.Equal(new[] { "cream (2)", "fruit (1)", "face (3)" }, new[] { SpriteOf("cream"), SpriteOf("fruits"), SpriteOf("face") });
        Assert.True(Get<tk2dButton>("next").enabled);

        scene.OvenSwitch();
        // Switching the oven on starts the flame and disables the on button.
        Assert.True(Get<ParticleSystem>("Flame").isPlaying && !Get<tk2dButton>("onBtn").enabled);
        Host.Run(20f);
        Assert.Equal("cooked (3)", SpriteOf("pattieCook"));
        // After 20 s the pattie shows its cooked sprite and the off button is usable; pressing off
        // stops the flame.
        Assert.True(Get<tk2dButton>("offbtn").enabled);
        scene.pressOff();
        Assert.False(Get<ParticleSystem>("Flame").isPlaying);

        Click(new Vector3(2, -1, 0));
        // A click before the eat button makes no bite.
        Assert.Equal(0, CountClones());
        scene.eatBtn();
        Click(new Vector3(2, -1, 0));
        Assert.Equal(1, CountClones());
        Assert.True(Get<AudioSource>("eatSOund").isPlaying);
        TwoScreenshots(scene.screenshot);
        // The final next loads level 6.
        Assert.Equal(6, LevelAfter(() => scene.nextBtnFinal()));
    }

    [Fact]
    public void DonutShapedColouredToppedCookedAndEaten()
    {
        // The flavour is set before the scene is built, so its Start already sees flavour 3 on the
        // first frame.
        GameManager.Instance.selectedFlavour = 3;
        Table();
        MakeAll(new[] { typeof(tk2dSprite) }, "donut (1)", "donut", "shape1", "shape2", "ScreenToppings", "ScreenBear", "mould (3)");
        // The colour swatches differ in red, i / 6; color2 has red 1/3.
        for (int i = 1; i <= 6; i++) Make("color" + i, null, typeof(tk2dSprite)).GetComponent<tk2dSprite>().color = new Color(i / 6f, 0, 1, 1);
        MakeAll(Sprite, "mould", "FlavorPowder", "fire (1)");
        MakeAll(new[] { typeof(MeshRenderer), typeof(tk2dSprite), typeof(tk2dSpriteAnimator) }, "Powder", "mould11", "WaterJug");
        MakeAll(new[] { typeof(MeshRenderer) }, "PowderBowl", "mould (1)", "flame2", "water");
        MakeAll(new[] { typeof(AudioSource) }, "FlourPour", "water_pouring");
        Make("bgSprRend (3)", null, typeof(SpriteRenderer));
        GameObject patty = Make("pattyBtn", null, typeof(MeshRenderer), typeof(tk2dButton), typeof(rotateEffect1));
        patty.GetComponent<rotateEffect1>().enabled = false;
        MakeAll(new[] { typeof(tk2dButton) }, "onBtn", "stoveBtn");
        MakeAll(new Type[0], "HEARTS", "dialog1", "dialog2", "WaterJug (1)", "mouldBtn1", "mouldBtn2", "pan", "eat");
        GameObject donut = Make("donutMaterial", null, typeof(BoxCollider));
        donut.transform.position = new Vector3(2, -1, 0);
        pattieMaking scene = Make("Game", null, typeof(AudioSource), typeof(pattieMaking)).GetComponent<pattieMaking>();
        scene.dialgues = new[] { Make("shapes"), Make("colours"), Make("toppings"), Make("candies"), Make("bears") };
        scene.mould = Make("mouldGroup");
        scene.mould.SetActive(false);
        Host.Frame();
        Assert.Equal("heart_03", SpriteOf("donut"));
        // The first frame has replaced the first dialogue with the HEARTS object.
        Assert.Equal("HEARTS", scene.dialgues[0].name);

        scene.btnSelection(1);
        scene.onItemsPress(2);
        // Colour item 2 copies color2 onto the flavour powder with alpha 0 and starts the powder
        // animation.
        Assert.Equal(new Color(2 / 6f, 0, 1, 0), Get<tk2dSprite>("FlavorPowder").color);
        Assert.True(Get<tk2dSpriteAnimator>("Powder").Playing);
        Host.Run(2f);
        Assert.True(Get<MeshRenderer>("FlavorPowder").enabled);
        // Two seconds later the powder shows, the bowl is destroyed and the jug has moved to
        // -0.74.
        Assert.Null(GameObject.Find("PowderBowl"));
        Assert.Equal(-0.74f, GameObject.Find("WaterJug (1)").transform.localPosition.x, 2);

        scene.btnSelection(2);
        scene.onItemsPress(3);
        Click(donut.transform.position);
        scene.btnSelection(3);
        scene.onItemsPress(1);
        Click(donut.transform.position);
        Assert.Equal(new[] { "topping (3)", "candies (1)" }, new[] { donut.transform.GetChild(0).GetComponent<tk2dSprite>().CurrentSprite.name, donut.transform.GetChild(1).GetComponent<tk2dSprite>().CurrentSprite.name });
        // The placed topping is scaled to 1.2.
        Assert.Equal(1.2f, donut.transform.GetChild(0).localScale.x);

        scene.nextBtn();
        Host.Run(2.5f);
        // After next, the mould group appears with mould (1) showing; 2 s later mould replaces it
        // and mouldBtn2 slides to 4.51.
        Assert.True(scene.mould.activeSelf && Get<MeshRenderer>("mould (1)").enabled);
        Host.Run(2f);
        Assert.True(Get<MeshRenderer>("mould").enabled && !Get<MeshRenderer>("mould (1)").enabled);
        Assert.Equal(4.51f, GameObject.Find("mouldBtn2").transform.localPosition.x, 2);

        scene.OvenSwitch();
        // The patty's rotateEffect1 was disabled at setup, so this check proves that switching the
        // oven on enabled it.
        Assert.True(Get<ParticleSystem>("Flame").isPlaying && patty.GetComponent<rotateEffect1>().enabled);
        Host.Run(13f);
        Assert.Equal(-2.013757f, patty.transform.localPosition.x, 2);
        scene.pressOff();
        Host.Run(6.5f);
        // This is 6.5 s after switching off, when the pan has moved to its resting x.
        Assert.Equal(0.4388199f, GameObject.Find("pan").transform.localPosition.x, 3);
        Host.Run(2f);
        Assert.True(Get<tk2dSpriteAnimator>("WaterJug").Playing && Get<MeshRenderer>("WaterJug").enabled);
        Host.Run(1f);
        // The stub animator's default clip lasts 1 s, so one second after the jug's clip starts it
        // completes; the water shows and the jug is hidden.
        Assert.True(Get<MeshRenderer>("water").enabled && !Get<MeshRenderer>("WaterJug").enabled);

        scene.eatBtn();
        Click(donut.transform.position);
        Assert.Equal(1, CountClones());
        TwoScreenshots(scene.screenshot);
        // Next from this scene loads level 2.
        Assert.Equal(2, LevelAfter(() => scene.nextBtn()));
    }
}
