/*
 * Runs the kitchen scenes: the oven bake, the ice cream machine, lemon cutting followed by the
 * juice stand, lemon squeezing, dough kneading with stamping and frying, and the stove with three
 * corn bowls. Each test creates, by name, the objects a scene script uses, then adds the script
 * with Game<T> and sets its public fields before the first frame. DialogueObjects supplies what
 * GameManager.showDialgue looks up, and LemonStand builds the lemon scene for reuse. Progress is
 * read from sprite names, positions and enabled flags after Host.Run advances game time, and level
 * changes are read with LevelAfter.
 */
using System;
using UnityEngine;
using Xunit;

public class KitchenTests : SceneTest
{
    /// <summary>
    /// These are the components for items drawn with both sprite renderers and tk2dSprite.
    /// </summary>
    static readonly Type[] Sprite = { typeof(SpriteRenderer), typeof(MeshRenderer), typeof(tk2dSprite) };
    /// <summary>
    /// tk2dButton and MeshRenderer are the button parts whose enabled flags the tests check.
    /// </summary>
    static readonly Type[] Button = { typeof(tk2dButton), typeof(MeshRenderer) };

    // What GameManager.showDialgue looks up.
    static void DialogueObjects()
    {
        Make("Scene1");
        // The blacksheet is placed at z 50.
        Make("blacksheet", null, typeof(SpriteRenderer), typeof(BoxCollider)).transform.position = new Vector3(0, 0, 50);
        Make("Character");
    }

    static T Game<T>() where T : MonoBehaviour
    {
        // Each scene script shares the object named Game with an AudioSource.
        return Make("Game", null, typeof(AudioSource), typeof(T)).GetComponent<T>();
    }

    [Fact]
    public void CupGoesIntoTheOvenBakesAndTheDoorCloses()
    {
        // Flavour 2 shows up below as the bakeCup2 sprite and the bake2 clip.
        GameManager.Instance.selectedFlavour = 2;
        Make("bakenext", null, Button);
        Make("Oven", null, typeof(BoxCollider)).transform.position = new Vector3(3, 0, 0);
        Make("Lid");
        GameObject cup = Make("bakingItem1", null, typeof(SpriteRenderer), typeof(MeshRenderer), typeof(tk2dSprite), typeof(tk2dSpriteAnimator));
        cup.transform.position = new Vector3(-3, 0, 0);
        bakeScene scene = Game<bakeScene>();
        scene.items = new[] { cup };
        Host.Frame();
        Assert.Equal("bakeCup2", SpriteOf("bakingItem1"));
        Assert.False(Get<tk2dButton>("bakenext").enabled);

        DragOnto(cup, GameObject.Find("Oven"));
        Host.Run(1.5f);
        // About 1.5 s after the drop, the cup has moved to local x ≈ 0.729 inside the oven and
        // draws at sorting order 4.
        Assert.Equal(0.7288084f, cup.transform.localPosition.x, 3);
        Assert.Equal(4, cup.GetComponent<tk2dSprite>().SortingOrder);
        Host.Run(2f);
        // At 3.5 s the lid's y scale is 1 and the bake2 clip is running; bakenext appears at 5.5 s
        // and the lid's y scale is -0.59 by 7.5 s.
        Assert.Equal(1f, GameObject.Find("Lid").transform.localScale.y, 3);
        Assert.Equal("bake2", cup.GetComponent<tk2dSpriteAnimator>().CurrentClip.name);
        Host.Run(2f);
        Assert.True(Get<tk2dButton>("bakenext").enabled && Get<MeshRenderer>("bakenext").enabled);
        Host.Run(2f);
        Assert.Equal(-0.59f, GameObject.Find("Lid").transform.localScale.y, 3);
        // nextBtn loads level 4.
        Assert.Equal(4, LevelAfter(() => scene.nextBtn()));
    }

    [Fact]
    public void IceCreamMachineMixesForTwentySecondsThenOffersNext()
    {
        // Flavour 3 shows up as liquid3 before mixing and as ice3 after.
        GameManager.Instance.selectedFlavour = 3;
        Make("icecream", null, typeof(tk2dSprite));
        GameObject cover = Make("machineCover");
        cover.transform.localPosition = new Vector3(7.65f, 0, 0);
        MakeAll(new[] { typeof(AudioSource) }, "stovesound", "Completion Sound");
        Get<AudioSource>("stovesound").loop = true;
        GameObject next = Make("next");
        FlavourPouring scene = Game<FlavourPouring>();
        Host.Frame();
        Assert.Equal("liquid3", SpriteOf("icecream"));
        Host.Run(2.5f);
        // The cover slides from x 7.65 to 0.02 within 2.5 s and returns to 7.65 once mixing ends.
        Assert.Equal(0.02f, cover.transform.localPosition.x, 3);
        Assert.True(Get<AudioSource>("stovesound").isPlaying);
        Host.Run(10f);
        Assert.True(Get<AudioSource>("stovesound").isPlaying);
        Assert.Equal("ice3", SpriteOf("icecream"));
        // At 12.5 s the machine is still running and next has not moved from x 0.
        Assert.Equal(0f, next.transform.localPosition.x);
        Host.Run(14f);
        Assert.Equal(7.65f, cover.transform.localPosition.x, 3);
        // By 26.5 s the cover is open, next has slid to x 2.31 and the stove sound has stopped.
        Assert.Equal(2.31f, next.transform.localPosition.x, 2);
        Assert.False(Get<AudioSource>("stovesound").isPlaying);
        float scale = GameObject.Find("icecream").transform.localScale.x;
        Host.Run(1f);
        // Once mixing is done the ice cream's scale no longer changes.
        Assert.Equal(scale, GameObject.Find("icecream").transform.localScale.x);

        scene.nextBtn();
        Host.Frame();
        // The first nextBtn counts one AppLovin ad and loads level 5.
        Assert.Equal((1, 5), (AppLovin.shownCount, Application.loadedLevel));
        PlayerPrefsX.SetBool("UNLOCK_REMOVEADS", true);
        scene.nextBtn();
        // With UNLOCK_REMOVEADS set, a second press shows no ad and the count stays at 1.
        Assert.Equal(1, AppLovin.shownCount);
    }

    static lemonCutting LemonStand(out GameObject[] lemons, out GameObject knife)
    {
        DialogueObjects();
        MakeAll(new Type[0], "table", "cuttingBoard");
        MakeAll(new[] { typeof(AudioSource) }, "character rashcream_pickup", "Completion Sound");
        Make("text", null, typeof(tk2dSprite));
        Make("next");
        // knifeIndicator, at (-3, 2), is where the knife is dropped for each cut.
        Make("knifeIndicator", null, typeof(BoxCollider), typeof(MeshRenderer)).transform.position = new Vector3(-3, 2, 0);
        knife = Make("knife", null, Sprite);
        knife.AddComponent<Drag>();
        lemons = new[] { Make("lemon1", null, Sprite), Make("lemon2", null, Sprite) };
        lemonCutting scene = Game<lemonCutting>();
        scene.lemons = lemons;
        return scene;
    }

    [Fact]
    public void LemonsAreCutOneByOneThenTheJuiceStandOpens()
    {
        lemonCutting scene = LemonStand(out GameObject[] lemons, out GameObject knife);
        GameObject stand = Make("Scene3", null, typeof(JuiceScene));
        // The juice stand is kept disabled here; the test later checks that nextBtn enables it.
        stand.GetComponent<JuiceScene>().enabled = false;
        scene.scene3 = stand;
        Host.Run(3f);
        // The first lemon slides in to local x ≈ -1.875 within 3 s.
        Assert.Equal(-1.875365f, lemons[0].transform.localPosition.x, 3);
        foreach (GameObject lemon in lemons)
        {
            // Each knife drop cuts the current lemon: it shows cutlemon_03 after 1.5 s and has
            // dropped to local y -6.96 after 4 s.
            DragOnto(knife, GameObject.Find("knifeIndicator"));
            Host.Run(1.5f);
            Assert.Equal("cutlemon_03", lemon.GetComponent<tk2dSprite>().CurrentSprite.name);
            Host.Run(2.5f);
            Assert.Equal(-6.96f, lemon.transform.localPosition.y, 2);
        }
        // The second lemon ends where the first one stood.
        Assert.Equal(-1.875365f, lemons[1].transform.localPosition.x, 3);
        Host.Run(1f);
        // One second after the last cut, next slides to x 2.63, the text changes to dialogue_14
        // and the indicator is hidden.
        Assert.Equal(2.63f, GameObject.Find("next").transform.localPosition.x, 2);
        Assert.Equal("dialogue_14", SpriteOf("text"));
        Assert.False(Get<MeshRenderer>("knifeIndicator").enabled);

        adsManager.Instance.intializeAllAds();
        scene.nextBtn();
        // After nextBtn the interstitial is loaded.
        Assert.True(adsManager.Instance.interstitial.IsLoaded());
        Host.Run(2.5f);
        // nextBtn pans the camera to x 19.23 and enables JuiceScene; backBtn pans it back to 12.8.
        Assert.Equal(19.23f, GameObject.Find("tk2dCamera").transform.localPosition.x, 2);
        Assert.True(stand.GetComponent<JuiceScene>().enabled);
        Assert.Equal("dialogue_17", SpriteOf("text"));
        scene.backBtn();
        Host.Run(2.5f);
        Assert.Equal(12.8f, GameObject.Find("tk2dCamera").transform.localPosition.x, 2);
        scene.nextBtn();
        Host.Run(2.5f);
        Assert.Equal(19.23f, GameObject.Find("tk2dCamera").transform.localPosition.x, 2);
        // A press made while the camera is at 19.23 loads level 5.
        Assert.Equal(5, LevelAfter(() => scene.nextBtn()));
    }

    [Fact]
    public void EightLemonsAreSqueezedThenTheJuiceIsDone()
    {
        DialogueObjects();
        Make("lemon", null, typeof(MeshRenderer), typeof(tk2dSpriteAnimator));
        MakeAll(new[] { typeof(MeshRenderer) }, "drops");
        MakeAll(new[] { typeof(AudioSource) }, "character grinder_loop", "Completion Sound");
        Make("juiceDrops", null, typeof(ParticleSystem));
        GameObject juice = Make("lemonJuice");
        juice.transform.localScale = new Vector3(1, 0, 1);
        Make("text", null, typeof(tk2dSprite));
        Make("next1");
        JuiceScene scene = Make("Scene3", null, typeof(JuiceScene)).GetComponent<JuiceScene>();
        // The juice scene starts disabled for a second; lemon and grinder are checked 6.5 s after
        // it is enabled.
        scene.enabled = false;
        Host.Run(1f);
        scene.enabled = true;
        Host.Run(6.5f);
        Assert.True(Get<MeshRenderer>("lemon").enabled && Get<AudioSource>("character grinder_loop").isPlaying);

        int squeezed = 0;
        float last = 0;
        // 1800 frames are sampled. A squeeze is counted only when the juice level rises through
        // 0.999; for example, 0.5 then 1.0 counts, but staying at 1.0 does not count again until
        // the level falls back below 0.999.
        for (int frame = 0; frame < 60 * 30; frame++)
        {
            Host.Frame();
            float level = juice.transform.localScale.y;
            if (level >= 0.999f && last < 0.999f) squeezed++;
            last = level;
        }
        // Exactly eight squeezes fill the glass before the juice is done.
        Assert.Equal(8, squeezed);
        Assert.Equal("dialogue_14", SpriteOf("text"));
        Assert.Equal(2.538248f, GameObject.Find("next1").transform.localPosition.x, 2);
        // When the juice is finished, the next1 button has slid in and the drop particles have
        // stopped.
        Assert.False(Get<ParticleSystem>("juiceDrops").isPlaying);
    }

    [Fact]
    public void DoughIsKneadedStampedAndFried()
    {
        MakeAll(Button, "next", "next1", "next2", "Sc3next");
        MakeAll(new[] { typeof(MeshRenderer) }, "Flour", "PointerBake");
        Make("SPARKLE (2)", null, typeof(AudioSource));
        Make("stovesound", null, typeof(AudioSource));
        Make("Burst (6)", null, typeof(ParticleSystem));
        GameObject sparks = Make("Sparks (2)");
        // Sparks (2) gets three particle children.
        for (int i = 0; i < 3; i++) Make("spark" + i, sparks, typeof(ParticleSystem));
        GameObject dough = Make("Dough1", null, typeof(tk2dSprite), typeof(BoxCollider));
        GameObject kneader = Make("Tool", null, typeof(SpriteRenderer), typeof(tk2dSprite), typeof(Drag));
        kneader.transform.position = new Vector3(0, -1, 0);
        MakeAll(new[] { typeof(tk2dSprite) }, "Tool2", "Dough111");
        MakeAll(new Type[0], "Dough11 (1)", "MakingItemsStove", "onbtn");
        GameObject tool = GameObject.Find("Tool2");
        tool.AddComponent<SpriteRenderer>();
        tool.AddComponent<Drag>();
        GameObject pointer = Make("Pointer", null, typeof(MeshRenderer), typeof(BoxCollider));
        // Four stamp spots sit at y 3, from x 4 to x 10. Five moulds each have three shape
        // renderers.
        GameObject[] spots = new GameObject[4], shapes = new GameObject[5];
        for (int i = 0; i < 4; i++)
        {
            spots[i] = Make("spot" + i, null, typeof(BoxCollider));
            spots[i].transform.localPosition = new Vector3(4 + 2 * i, 3, 0);
        }
        for (int s = 0; s < 5; s++)
        {
            shapes[s] = Make("mould" + s);
            for (int c = 0; c < 3; c++) Make("shape" + s + c, shapes[s], typeof(MeshRenderer));
        }
        for (int i = 1; i <= 3; i++) Make("shapes (" + i + ")1", null, typeof(tk2dSprite), typeof(BoxCollider));
        GameObject.Find("shapes (1)1").transform.position = new Vector3(-0.92f, 0.08f, 0);
        GameObject fried = Make("fryshapea");
        // The three fried pieces start transparent with alpha 0; frying later raises them to 1.
        for (int i = 0; i < 3; i++) Make("fried" + i, fried, typeof(tk2dSprite)).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        GameObject hand = Make("Hand"), steam = Make("steaminHnad", hand);
        hand.transform.localPosition = new Vector3(-5.52f, 0, 0);
        Make("shapeInHand", steam, typeof(tk2dSprite), typeof(BoxCollider));
        doughMaking scene = Game<doughMaking>();
        scene.tool = tool;
        scene.pointer = pointer;
        scene.hand = hand;
        scene.steaminHnad = steam;
        scene.objToIntersect = spots;
        scene.shapes = shapes;
        scene.flame = Make("flame");
        scene.bubbles = Make("bubbles");
        Host.Frame();
        // The stamping tool stays inactive until the kneading is done.
        Assert.False(tool.activeSelf);

        // The kneader sweeps ±0.4 around its start at x 0; only the end state is checked.
        Stir(kneader, -0.4f, 0.4f, 330, () => 0);
        Assert.Equal("dough4_sc2_02", SpriteOf("Dough1"));
        Assert.True(Get<tk2dButton>("Sc3next").enabled);
        scene.nextBtn();
        Host.Run(1.5f);
        // nextBtn pans the camera to x 6.42.
        Assert.Equal(6.42f, GameObject.Find("tk2dCamera").transform.position.x, 2);

        // btnselection(2) picks mould 2. The tool's sprite becomes mould2, and its stamps light
        // the children of shapes[2].
        scene.btnselection(2);
        Assert.Equal("mould2", SpriteOf("Tool2"));
        for (int stamp = 0; stamp < 4; stamp++)
        {
            DragOnto(tool, pointer);
            // Stamps 1 to 3 each light the next shape in order; the fourth drop is followed by
            // patch23 and next1.
            if (stamp < 3) Assert.True(shapes[2].transform.GetChild(stamp).GetComponent<MeshRenderer>().enabled);
            Host.Run(2f);
        }
        Assert.Equal("patch23", SpriteOf("Dough111"));
        Assert.True(Get<tk2dButton>("next1").enabled);

        scene.nextBtn();
        Host.Run(2.5f);
        // After the pan to frying, shapes (2)1 shows frymoud22.
        Assert.Equal("frymoud22", SpriteOf("shapes (2)1"));
        // OvenSwitch shows the flame and starts the stove sound. All fried pieces are opaque by 15
        // s, and by 45 s shapes (3)1 shows frymoud21 and next2 is usable.
        scene.OvenSwitch();
        Assert.True(scene.flame.activeSelf && Get<AudioSource>("stovesound").isPlaying);
        Host.Run(15f);
        for (int i = 0; i < 3; i++) Assert.Equal(1f, fried.transform.GetChild(i).GetComponent<tk2dSprite>().color.a);
        Host.Run(30f);
        Assert.Equal("frymoud21", SpriteOf("shapes (3)1"));
        Assert.True(Get<tk2dButton>("next2").enabled && Get<MeshRenderer>("next2").enabled);
        // nextBtn loads level 3.
        Assert.Equal(3, LevelAfter(() => scene.nextBtn()));
    }

    [Fact]
    public void StoveToolsAndThreeBowlsOfCorn()
    {
        // rect, at (3, 2), is the drop target for both stove items.
        Make("rect", null, typeof(BoxCollider)).transform.position = new Vector3(3, 2, 0);
        MakeAll(new[] { typeof(AudioSource) }, "Positiveplus", "Completion Sound");
        Make("saltParticle", null, typeof(ParticleSystemRenderer));
        MakeAll(new[] { typeof(MeshRenderer) }, "eyesClose", "Pointer", "Burner");
        GameObject sparks = Make("Sparks");
        for (int i = 0; i < 3; i++) Make("spark" + i, sparks, typeof(ParticleSystem));
        Make("stoveBtnOn", null, typeof(tk2dButton));
        Make("Flame", null, typeof(ParticleSystem));
        MakeAll(new[] { typeof(tk2dSprite) }, "ON", "bowlItemCorn", "Girl");
        MakeAll(new Type[0], "stove (1)", "redBowl", "next");
        GameObject corn = Make("cornWithpieces"), drops = Make("cornDrops");
        // The corn has 33 kernels, each with a tk2dButton, and there are 13 drop sprites.
        for (int i = 0; i < 33; i++) Make("kernel" + i, corn, typeof(tk2dSprite), typeof(tk2dButton));
        for (int i = 0; i < 13; i++) Make("drop" + i, drops, typeof(tk2dSprite));
        GameObject[] items = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            items[i] = Make("Item" + i, null, Sprite);
            items[i].transform.position = new Vector3(-4 + 2 * i, -3, 0);
        }
        StoveItems scene = Game<StoveItems>();
        scene.items = items;
        scene.cornWithPeaces = corn;
        Host.Frame();
        // After the first frame only item 0 needs to carry a Drag component.
        Assert.NotNull(items[0].GetComponent<Drag>());

        DragOnto(items[0], GameObject.Find("rect"));
        // Dropping item 0 moves it to local x ≈ -17.73.
        Assert.Equal(-17.72771f, items[0].transform.localPosition.x, 3);
        scene.mixerDone();
        Host.Run(1.1f);
        // 1.1 s after mixerDone, item 0 is hidden and item 1 has a 2.76 × 5 collider and a changed
        // scale.
        Assert.False(items[0].activeSelf);
        Assert.Equal(new Vector3(2.76f, 5f, 0), items[1].GetComponent<BoxCollider>().size);
        Assert.NotEqual(1f, items[1].transform.localScale.x);
        DragOnto(items[1], GameObject.Find("rect"));
        Assert.Equal(new Vector3(-17.72771f, 1.821352f, 0), items[1].transform.localPosition);
        // Dropping item 1 puts it at the same x, at y ≈ 1.82, and a blink component is added to
        // eyesClose.
        Assert.NotNull(GameObject.Find("eyesClose").GetComponent<blink>());

        scene.startStove();
        // startStove shows the burner, plays the flame, disables the stove button and sets ON to
        // on_03; after 9.5 s stove (1) sits at local x ≈ 0.508.
        Assert.True(Get<MeshRenderer>("Burner").enabled && Get<ParticleSystem>("Flame").isPlaying && !Get<tk2dButton>("stoveBtnOn").enabled);
        Assert.Equal("on_03", SpriteOf("ON"));
        Host.Run(9.5f);
        Assert.Equal(0.5081129f, GameObject.Find("stove (1)").transform.localPosition.x, 3);

        for (int bowl = 1; bowl <= 3; bowl++)
        {
            scene.cornBtnPressed();
            // Each bowl round starts by disabling the kernel buttons, which is checked on the
            // first kernel.
            Assert.False(corn.transform.GetChild(0).GetComponent<tk2dButton>().enabled);
            string[] seen = { null, null, null };
            // Up to 900 frames are scanned, stopping once the third bowl stage has been seen.
            for (int frame = 0; frame < 30 * 30 && seen[2] == null; frame++)
            {
                Host.Frame();
                string sprite = SpriteOf("bowlItemCorn");
                // Character 10 is the digit right after corninbowl. For example, corninbowl2_03
                // has '2' there, and '2' - '1' gives slot 1.
                if (sprite.StartsWith("corninbowl")) seen[sprite[10] - '1'] = sprite;
            }
            Assert.Equal(new[] { "corninbowl1_03", "corninbowl2_03", "corninbowl3_03" }, seen);
            Host.Run(3f);
            // Clearing the bowl sprite keeps the next round from reading a stage left over from
            // this one.
            GameObject.Find("bowlItemCorn").GetComponent<tk2dSprite>().SetSprite("");
        }
        // After three bowls, next slides to x 2.31.
        Assert.Equal(2.31f, GameObject.Find("next").transform.localPosition.x, 2);

        scene.girlsSelection(3);
        Assert.Equal("girl3_03", SpriteOf("Girl"));
        // girlsSelection(3) shows girl3_03, and homeBtn loads level 4.
        Assert.Equal(4, LevelAfter(() => scene.homeBtn()));
    }
}
