/*
 * Drives the makeup and dressup screens through a whole session in a built test world. Room makes
 * every object those scripts look up, then sets the panels, final buttons, scroller and background
 * sprites into the script's public fields by reflection. Each test opens category panels with
 * btnPress, applies items with onItemClick through Item, and checks the sprite on each body part.
 * It then saves an unlock flag to check the lock icons, and ends with backBtn and finalFunc. A
 * Restart between the two halves gives a fresh world, so that a second final button can be checked
 * against the level it loads.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MakeoverTests : SceneTest
{
    /// <summary>
    /// Names of the voice clip objects. The makeup test asserts that exactly one of them plays
    /// after an item is applied, so each name must exist with an AudioSource.
    /// </summary>
    static readonly string[] Voices = { "Fantastic", "THATS MY STYLE", "Amazing_2", "Its_Gorgeous", "Fabulous", "Amazing_1", "Thats_Amazing_2",
        "Beautiful", "Good_Job", "Gorgeous_1", "Wao_3", "Gorgeous_2", "Awoseme", "Thanks_For_Helping", "So_Cool" };

    // The dressing room both screens share; the girl's parts are sprites; the script goes on "Game" with its panels.
    static T Room<T>(int panels, string[] parts, out GameObject[] items, out GameObject finalBtns) where T : MonoBehaviour
    {
        Make("wtr", null, typeof(ParticleRenderer));
        MakeAll(new Type[0], "ScreenItems", "ButtonsBar", "girlsSelection", "~1 - Manual Scrollable Area");
        MakeAll(new[] { typeof(AudioSource) }, Voices);
        MakeAll(new[] { typeof(AudioSource) }, "Dialogue Selection", "SPARKLE (2)");
        GameObject sparks = Make("Sparks");
        for (int i = 0; i < 3; i++) Make("spark" + i, sparks, typeof(ParticleSystem));
        Make("Fireworks", null, typeof(EllipsoidParticleEmitter), typeof(ParticleRenderer));
        MakeAll(new[] { typeof(tk2dButton), typeof(MeshRenderer) }, "home", "prev");
        MakeAll(new[] { typeof(MeshRenderer) }, "ball1", "ball2");
        Make("bgSprRend (1)", null, typeof(SpriteRenderer));
        MakeAll(new[] { typeof(tk2dSprite), typeof(MeshRenderer) }, parts);
        Make("applovinListner", null, typeof(applovinEvents));
        // The script is added after every object it looks up exists. Its fields are set only after
        // AddComponent, by reflection, so makeup and dressup must both have public fields named
        // items, finalBtns, scroller and spr. Otherwise GetField returns null and SetValue throws.
        T scene = Make("Game", null, typeof(AudioSource), typeof(T)).GetComponent<T>();
        items = new GameObject[panels];
        for (int i = 0; i < panels; i++) items[i] = Make("panel" + i);
        finalBtns = Make("finalBtns");
        // finalBtns starts hidden so that backBtn can be checked for showing it.
        finalBtns.SetActive(false);
        typeof(T).GetField("items").SetValue(scene, items);
        typeof(T).GetField("finalBtns").SetValue(scene, finalBtns);
        typeof(T).GetField("scroller").SetValue(scene, Make("scroller", null, typeof(tk2dUIScrollableArea)));
        // Five background sprites loaded by name from Resources; finalFunc(1) is later checked to
        // set one whose name starts with bg.
        typeof(T).GetField("spr").SetValue(scene, new[] { "bg1", "bg2", "bg3", "bg4", "bg5" }.Select(Resources.Load<Sprite>).ToArray());
        return scene;
    }

    /// <summary>
    /// The item number is carried only in the object's name, as text, so Item(12) is an object
    /// named 12.
    /// </summary>
    static tk2dUIItem Item(int number)
    {
        return Make(number.ToString(), null, typeof(tk2dUIItem)).GetComponent<tk2dUIItem>();
    }

    [Fact]
    public void MakeUpAppliesFreeItemsLocksTheRestAndEnds()
    {
        makeup scene = Room<makeup>(5, new[] { "hairs", "eyeShade", "lips", "blushon", "maskara", "girl" }, out GameObject[] items, out GameObject finalBtns);
        // Lock icons for item 12 of eye shade and hair, the only two checked after unlocking.
        MakeAll(new[] { typeof(MeshRenderer) }, "eyeShadeLock12", "hairLock12");
        adsManager.Instance.intializeAllAds();
        // Runs 3.5 seconds of game time so that the ad loading, the bar's move and the level
        // unlock are done before the asserts.
        Host.Run(3.5f);
        Assert.True(adsManager.Instance.interstitial.IsLoaded());
        Assert.Equal(0.2500001f, GameObject.Find("ButtonsBar").transform.localPosition.y, 3);
        Assert.Equal(2, Preferences.Instance.LevelUnlock);

        // Choosing girl 2 swaps the girl, hair and lips to that girl's default sprites.
        scene.girlsSelection(2);
        Assert.Equal(new[] { "girl2", "g2default_03 (1)", "defaultlipgirl2" }, new[] { SpriteOf("girl"), SpriteOf("hairs"), SpriteOf("lips") });
        // Buttons count from 1 and panels from 0, so button 4 shows items[3] and hides items[0].
        scene.btnPress(4);
        Assert.True(items[3].activeSelf && !items[0].activeSelf);
        float farthest = 0;
        // Tracks the panel's lowest x over 75 frames. It slides out to about -20.38 and comes back
        // to 0; starting farthest at 0 means only leftward motion counts.
        for (int frame = 0; frame < 75; frame++, Host.Frame()) farthest = Math.Min(farthest, items[3].transform.localPosition.x);
        Assert.Equal(-20.38f, farthest, 1);
        Assert.Equal(0f, items[3].transform.localPosition.x, 2);
        // On the lips panel, item 5 picks lip sprite 5 and starts the sparkle sound plus a single
        // voice.
        scene.onItemClick(Item(5));
        Assert.Equal("lipgirl2 (5)", SpriteOf("lips"));
        Assert.True(Get<AudioSource>("SPARKLE (2)").isPlaying);
        Assert.Single(Voices, v => Get<AudioSource>(v).isPlaying);
        scene.btnPress(5);
        scene.onItemClick(Item(7));
        Assert.Equal("blushon (7)", SpriteOf("blushon"));
        scene.btnPress(3);
        Assert.Equal(41f, scene.scroller.GetComponent<tk2dUIScrollableArea>().ContentLength);
        scene.onItemClick(Item(2));
        Assert.Equal("maskara (2)", SpriteOf("maskara"));

        // With the makeup unlock saved, opening eye shade hides its item-12 lock while the hair
        // lock stays enabled; item 12 then applies.
        PlayerPrefsX.SetBool("UNLOCK_MAKEUP", true);
        scene.btnPress(2);
        Assert.False(Get<MeshRenderer>("eyeShadeLock12").enabled);
        Assert.True(Get<MeshRenderer>("hairLock12").enabled);
        scene.onItemClick(Item(12));
        Assert.Equal("eyeshades (12)", SpriteOf("eyeShade"));
        scene.btnPress(1);
        scene.onItemClick(Item(3));
        Assert.Equal("3_03", SpriteOf("hairs"));

        // backBtn shows the final buttons and ball1, and the buttons bar is gone.
        scene.backBtn();
        Assert.True(finalBtns.activeSelf && Get<MeshRenderer>("ball1").enabled);
        Assert.Null(GameObject.Find("ButtonsBar"));
        scene.finalFunc(1);
        Assert.StartsWith("bg", Get<SpriteRenderer>("bgSprRend (1)").sprite.name);
        // finalFunc(4) opens one URL, and after one frame level 0 is loaded.
        scene.finalFunc(4);
        Assert.Single(Host.OpenedUrls);
        Host.Frame();
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(6, LevelAfter(() => scene.onItemClick(Item(12))));

        // Rebuilds the room in a new world and runs one frame before checking that finalFunc(2)
        // loads level 2.
        Restart();
        scene = Room<makeup>(5, new[] { "hairs", "eyeShade", "lips", "blushon", "maskara", "girl" }, out items, out finalBtns);
        Host.Frame();
        Assert.Equal(2, LevelAfter(() => scene.finalFunc(2)));
    }

    [Fact]
    public void DressUpAppliesFreeItemsLocksTheRestAndEnds()
    {
        string[] parts = { "hairs", "shoes", "Shirt", "Lockets", "headBand", "suitCase", "girl" };
        dressup scene = Room<dressup>(6, parts, out GameObject[] items, out GameObject finalBtns);
        // Item-12 lock icons for five categories; only three are checked below.
        MakeAll(new[] { typeof(MeshRenderer) }, "bagLock12", "glassesLock12", "shoeLock12", "suitLock12", "hairLock12");
        // After two seconds the scroll area sits at y 2.11 and one AppLovin ad has been shown.
        Host.Run(2f);
        Assert.Equal(2.11f, GameObject.Find("~1 - Manual Scrollable Area").transform.localPosition.y, 2);
        Assert.Equal(1, AppLovin.shownCount);

        string[] shown = { "hairs", "shoes", "Shirt", "Lockets", "headBand", "suitCase" };
        string[] sprites = { "hairstyle (4)", "shoes (4)", "dress (4)", "jewellry (4)", "headacesorry (4)", "suitcase (4)" };
        // For k from 1 to 6, button k shows items[k-1], and item 4 sets the matching part. For
        // example, k=3 shows items[2] and sets Shirt to dress (4). The shown and sprites arrays
        // line up by k-1.
        for (int k = 1; k <= 6; k++)
        {
            scene.btnPress(k);
            Assert.True(items[k - 1].activeSelf);
            scene.onItemClick(Item(4));
            Assert.Equal(sprites[k - 1], SpriteOf(shown[k - 1]));
        }
        // The content length of the last panel opened, then after 2.5 s that panel back at x 0.
        Assert.Equal(27.32993f, scene.scroller.GetComponent<tk2dUIScrollableArea>().ContentLength, 3);
        Host.Run(2.5f);
        Assert.Equal(0f, items[5].transform.localPosition.x, 2);

        // With dresses unlocked, opening panel 3 hides bagLock12 while glassesLock12 and
        // hairLock12 stay enabled.
        PlayerPrefsX.SetBool("UNLOCK_DRESSES", true);
        scene.btnPress(3);
        Assert.False(Get<MeshRenderer>("bagLock12").enabled);
        Assert.True(Get<MeshRenderer>("glassesLock12").enabled && Get<MeshRenderer>("hairLock12").enabled);
        scene.onItemClick(Item(12));
        Assert.Equal("dress (12)", SpriteOf("Shirt"));

        // Girl 3 changes the girl sprite and turns off the Shirt and Lockets renderers.
        scene.girlsSelection(3);
        Assert.Equal("g3_03", SpriteOf("girl"));
        Assert.False(Get<MeshRenderer>("Shirt").enabled || Get<MeshRenderer>("Lockets").enabled);
        // backBtn shows the final buttons and counts a second AppLovin ad.
        scene.backBtn();
        Assert.True(finalBtns.activeSelf);
        Assert.Equal(2, AppLovin.shownCount);
        scene.finalFunc(4);
        Assert.Single(Host.OpenedUrls);
        scene.btnPress(6);
        // Item 20 on panel 6 loads level 6.
        Assert.Equal(6, LevelAfter(() => scene.onItemClick(Item(20))));

        Restart();
        scene = Room<dressup>(6, parts, out items, out finalBtns);
        Host.Frame();
        // In a fresh room, finalFunc(3) loads level 1.
        Assert.Equal(1, LevelAfter(() => scene.finalFunc(3)));
    }
}
