/*
 * Covers the dumpling scenes. makingScript takes six ingredients into the bowl and then runs knife
 * strokes that cut the pieces, and makingScripThree wraps fillings on a plate and steams the
 * pieces in water. FillingScene creates, by name, every object the filling scene uses, and sets
 * the scene's items and ItemsToCut arrays before any frame runs. Fill replays the six ingredient
 * drops with their waits, so a test can start from a full bowl. Time moves forward through
 * Host.Run, drops are made with DragOnto, and level changes are read through LevelAfter or
 * Application.loadedLevel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class DumplingTests : SceneTest
{
    /// <summary>
    /// These are the renderer and sprite components that each ingredient and each cut piece
    /// carries.
    /// </summary>
    static readonly Type[] Sprite = { typeof(SpriteRenderer), typeof(MeshRenderer), typeof(tk2dSprite) };

    // The filling and cutting scene (level 3): ingredients 0-5 and the knife (item 6, with its cutting edge), the items to cut.
    static makingScript FillingScene(out GameObject[] items, out GameObject[] toCut)
    {
        // rect is the bowl target at (0, 3). rect2, at x 22, is the cutting target near where the
        // camera moves for cutting.
        Make("rect", null, typeof(BoxCollider)).transform.position = new Vector3(0, 3, 0);
        Make("rect2", null, typeof(BoxCollider)).transform.position = new Vector3(22, 0, 0);
        MakeAll(new[] { typeof(tk2dButton), typeof(MeshRenderer) }, "next", "Sc2next");
        MakeAll(new[] { typeof(MeshRenderer) }, "Scene2Item1", "Pointer", "item7", "bowlitem1", "bowlitem2", "bowlitem3", "bowlitem4");
        Make("Tray");
        // Sc2next starts hidden; the cutting loop below stops once it is shown.
        Get<tk2dButton>("Sc2next").enabled = Get<MeshRenderer>("Sc2next").enabled = false;
        Make("bowlitem0", null, typeof(MeshRenderer), typeof(tk2dSpriteAnimator));
        Make("SPARKLE (2)", null, typeof(AudioSource));
        Make("Fireworks", null, typeof(EllipsoidParticleEmitter), typeof(ParticleRenderer));
        Make("saltParticle", null, typeof(ParticleSystemRenderer));
        Make("Burst (7)", null, typeof(ParticleSystem));
        items = new GameObject[7];
        for (int i = 0; i < items.Length; i++)
        {
            items[i] = Make("Item" + i, null, Sprite);
            // The items are spaced 2 units apart, from x -6 for item 0 to x 6 for item 6, all at y
            // -3.
            items[i].transform.position = new Vector3(-6 + 2 * i, -3, 0);
            Make("inBowl" + i, items[i]).SetActive(false);
        }
        Make("Scene2Item1Rect", items[6], typeof(BoxCollider));
        toCut = new GameObject[7];
        for (int i = 0; i < toCut.Length; i++) toCut[i] = Make("toCut" + i, null, Sprite);
        // Game is created after all the named objects exist, and its arrays are assigned before
        // Host runs a frame.
        makingScript scene = Make("Game", null, typeof(AudioSource), typeof(makingScript)).GetComponent<makingScript>();
        scene.items = items;
        scene.ItemsToCut = toCut;
        return scene;
    }

    static void Fill(GameObject[] items)
    {
        // Fill waits 2.5 s before the first drop and 5 s after each one, the same timing the first
        // test checks step by step.
        Host.Run(2.5f);
        for (int i = 0; i < 6; i++)
        {
            DragOnto(items[i], GameObject.Find("rect"));
            Host.Run(5f);
        }
    }

    [Fact]
    public void EachIngredientGoesIntoTheBowlAndTheNextIsOffered()
    {
        FillingScene(out GameObject[] items, out GameObject[] toCut);
        Host.Run(2.5f);
        Assert.NotNull(items[0].GetComponent<Drag>());
        // Only the current ingredient carries a Drag component; the next one gets it after the
        // drop.
        Assert.Null(items[1].GetComponent<Drag>());
        for (int i = 0; i < 6; i++)
        {
            DragOnto(items[i], GameObject.Find("rect"));
            Host.Run(5f);
            Assert.False(items[i].activeSelf);
            // The bowl index is capped at 4, so ingredients 4 and 5 both light bowlitem4; for
            // example, i = 5 gives Math.Min(5, 4) = 4.
            Assert.True(Get<MeshRenderer>("bowlitem" + Math.Min(i, 4)).enabled);
            // When i is 5 this checks item 6, so the knife becomes draggable once the sixth
            // ingredient is in.
            Assert.NotNull(items[i + 1].GetComponent<Drag>());
            Assert.True(Get<MeshRenderer>("Pointer").enabled);
        }
        Assert.Equal("default", Get<tk2dSpriteAnimator>("bowlitem0").CurrentClip.name);
        Assert.Equal("milk_06 2", items[1].GetComponent<tk2dSprite>().CurrentSprite.name);
        Assert.Equal(-5.73f, items[6].transform.localPosition.x, 3);
        Assert.NotEqual(new Vector3(1, 1, 1), items[6].transform.localScale);
    }

    [Fact]
    public void KnifeStrokesCutEachItemInTurnUntilTheOnion()
    {
        makingScript scene = FillingScene(out GameObject[] items, out GameObject[] toCut);
        // The cut sequence asserted below is the one for SelectedDumpling 1.
        GameManager.Instance.SelectedDumpling = 1;
        Fill(items);
        // nextBtn(13) starts cutting. After 3.5 s, toCut[1] sits at local y 1 and the camera has
        // moved to x 22.42.
        scene.nextBtn(13);
        Host.Run(3.5f);
        Assert.Equal(1f, toCut[1].transform.localPosition.y, 3);
        Assert.Equal(22.42f, GameObject.Find("tk2dCamera").transform.position.x, 3);

        List<string> cuts = new List<string>();
        // The loop ends as soon as Sc2next shows. The cap of 60 strokes keeps it finite if that
        // never happens.
        for (int stroke = 0; stroke < 60 && !Get<MeshRenderer>("Sc2next").enabled; stroke++)
        {
            DragOnto(items[6], GameObject.Find("rect2"));
            Host.Run(1.5f);
            foreach (GameObject item in toCut)
            {
                string sprite = item.GetComponent<tk2dSprite>().CurrentSprite.name;
                // Each non-empty sprite name across all pieces is recorded once, in order of first
                // appearance.
                if (sprite != "" && !cuts.Contains(sprite)) cuts.Add(sprite);
            }
        }
        // The positions place the carrot states at 0 to 5, celery from 6, cabbage from 11,
        // coriander at 17 and garlic at 18, with an onion state last.
        Assert.Equal(new[] { "carrotcut (1)", "carrotcut (6)", "celerycut (1)", "cabagecut (1)", "coriander_1)", "garliccut (1)", "oioncut (5)" },
            new[] { cuts[0], cuts[5], cuts[6], cuts[11], cuts[17], cuts[18], cuts[cuts.Count - 1] });
        Assert.Equal(18.91f, toCut[1].transform.localPosition.x, 3);
        Assert.True(Get<tk2dButton>("Sc2next").enabled);
        Assert.False(Get<MeshRenderer>("Scene2Item1").enabled);

        // nextBtn(12) moves to level 3.
        Assert.Equal(3, LevelAfter(() => scene.nextBtn(12)));
        FillingScene(out items, out toCut);
        Host.Frame();
        Host.Frame();
        // A fresh filling scene, built after that load, reaches level 4 within two frames with no
        // input.
        Assert.Equal(4, Application.loadedLevel);
        scene = FillingScene(out items, out toCut);
        Host.Frame();
        // backBtn(21) returns to level 2.
        Assert.Equal(2, LevelAfter(() => scene.backBtn(21)));
    }

    [Fact]
    public void WrapThreeThenSteamFiveDumplings()
    {
        GameObject spoon = Make("Spoon", null, typeof(SpriteRenderer), typeof(MeshRenderer), typeof(tk2dSprite), typeof(Drag));
        spoon.transform.position = new Vector3(-4, -2, 0);
        Make("rectBowl", null, typeof(BoxCollider)).transform.position = new Vector3(-4, 2, 0);
        Make("Plate", null, typeof(BoxCollider)).transform.position = new Vector3(0, 2, 0);
        MakeAll(new[] { typeof(MeshRenderer) }, "Plate (2)", "Pointer", "water", "DumplingPieace1", "DumplingPieace2", "DumplingPieace3", "DumplingPieace4", "DumplingPieace5");
        MakeAll(new[] { typeof(tk2dSprite) }, "Plate (1)", "bowlitemm0");
        MakeAll(new Type[0], "Machine", "Hand&Dumplings", "MakingItemssC2", "BOWLITEMSMIX");
        Make("next1", null, typeof(tk2dButton), typeof(MeshRenderer));
        Make("SPARKLE (2)", null, typeof(AudioSource));
        Make("Burst (6)", null, typeof(ParticleSystem));
        GameObject piece = Make("DumplingPieace", null, typeof(SpriteRenderer), typeof(MeshRenderer), typeof(Drag));
        piece.transform.position = new Vector3(3, -3, 0);
        GameObject water = Make("waterRect", null, typeof(BoxCollider));
        water.transform.position = new Vector3(5, 2, 0);
        // The water target gets a 2 × 2 × 2 collider, which is the area each steamed piece is
        // dropped onto.
        water.GetComponent<BoxCollider>().size = new Vector3(2, 2, 2);
        makingScripThree scene = Make("Game", null, typeof(AudioSource), typeof(makingScripThree)).GetComponent<makingScripThree>();
        scene.items = new[] { Make("Item0", null, Sprite) };
        scene.hands = Make("hands");
        Host.Frame();

        // The first filled spoon is held on the plate for a second: it wraps once, and the next filling is kept.
        DragOnto(spoon, GameObject.Find("rectBowl"));
        Host.MoveMouseTo(spoon.transform.position);
        Host.Press();
        Host.Frame();
        // The mouse is still pressed when it reaches the plate and stays there for a second; Plate
        // (2) shows while the spoon is held there.
        Host.MoveMouseTo(GameObject.Find("Plate").transform.position);
        Host.Run(1f);
        Assert.True(Get<MeshRenderer>("Plate (2)").enabled);
        Host.Release();
        // About 6 s after release, Plate (1) is back on its wrapper sprite, ready for the next
        // wrap.
        Host.Run(6.1f);
        Assert.Equal("wrapper", SpriteOf("Plate (1)"));
        // Wraps 2 and 3 are plain drops onto the plate. The spoon shows inbowl after each refill,
        // and the hands are active 2.5 s after the drop.
        for (int wrap = 2; wrap <= 3; wrap++)
        {
            DragOnto(spoon, GameObject.Find("rectBowl"));
            Assert.Equal("inbowl", spoon.GetComponent<tk2dSprite>().CurrentSprite.name);
            DragOnto(spoon, GameObject.Find("Plate"));
            Assert.True(Get<MeshRenderer>("Plate (2)").enabled);
            Host.Run(2.5f);
            Assert.True(scene.hands.activeSelf);
            Host.Run(5f);
            Assert.Equal("wrapper", SpriteOf("Plate (1)"));
        }
        Host.Run(2f);
        // After the third wrap the machine slides to local x ≈ 1.319 and the water shows, while
        // next1 stays off until steaming is done.
        Assert.Equal(1.319233f, GameObject.Find("Machine").transform.localPosition.x, 3);
        Assert.True(Get<MeshRenderer>("water").enabled);
        Assert.False(Get<tk2dButton>("next1").enabled);

        for (int n = 1; n <= 5; n++)
        {
            // The same piece is dropped five times, 1.2 s apart. Drop n lights DumplingPieace n.
            DragOnto(piece, water);
            Assert.True(Get<MeshRenderer>("DumplingPieace" + n).enabled);
            Host.Run(1.2f);
        }
        // next1 becomes usable only after the fifth piece.
        Assert.True(Get<tk2dButton>("next1").enabled && Get<MeshRenderer>("next1").enabled);
    }
}
