/*
 * Drives the three biryani scenes (biryani_sc1 to biryani_sc3) through a whole dish each. Kitchen
 * builds placeholder objects named as the scripts find them and hands the scene its items. The
 * tests step simulated time with Host and drag items onto rect. They then check sprites, scales,
 * enabled buttons and the level that the next button loads.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class BiryaniTests : SceneTest
{
    // A biryani kitchen: the pan's placeholder objects, the items (named Item1...) below "rect", and the scene's script on "Game".
    static T Kitchen<T>(int itemCount, out GameObject[] items) where T : MonoBehaviour
    {
        // The items are dropped on this collider, so it is the pan's drop target.
        Make("rect", null, typeof(BoxCollider)).transform.position = new Vector3(14, 3, 0);
        Make("next", null, typeof(tk2dButton), typeof(MeshRenderer));
        Make("ON btn", null, typeof(tk2dButton));
        Make("Pointer", null, typeof(MeshRenderer), typeof(tk2dSprite));
        MakeAll(new[] { typeof(SpriteRenderer) }, "ON", "Off", "oilinpan", "Oilbottle");
        Make("oil", GameObject.Find("Oilbottle"), typeof(ParticleSystem));
        // The oil in the pan starts flat, so the scale of 1 checked later proves the frying step
        // grew it.
        GameObject.Find("oilinpan").transform.localScale = new Vector3(0, 0, 1);
        // Bowl sprites bowlitem0 to bowlitem8 start hidden, and each one turning on marks an
        // ingredient as arrived in the pan.
        for (int i = 0; i <= 8; i++) Make("bowlitem" + i, null, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().enabled = false;
        MakeAll(new[] { typeof(ParticleSystem) }, "Smoke Bulk", "afterpart");
        MakeAll(new Type[0], "MakingItems", "Pointer (1)", "lid");
        // The turning pot starts stopped, so the tests can see a scene start it and stop it again.
        Make("BOWLITEMS", null, typeof(rotateSomething)).GetComponent<rotateSomething>().enabled = false;
        GameObject.Find("BOWLITEMS").GetComponent<rotateSomething>().speed = 1f;
        Make("SPARKLE (2)", null, typeof(AudioSource));
        Make("Fireworks", null, typeof(EllipsoidParticleEmitter), typeof(ParticleRenderer));
        Make("saltParticle", null, typeof(ParticleSystemRenderer));
        items = new GameObject[itemCount];
        for (int i = 0; i < itemCount; i++)
        {
            items[i] = Make("Item" + (i + 1), null, typeof(SpriteRenderer));
            // Items sit in a row at y = -3, two units apart: Item1 is at x = 4, Item3 at x = 8.
            items[i].transform.position = new Vector3(4 + 2 * i, -3, 0);
        }
        T scene = Make("Game", null, typeof(AudioSource), typeof(T)).GetComponent<T>();
        // The scene type must have a public field named items, or GetField returns null and this
        // line throws.
        typeof(T).GetField("items").SetValue(scene, items);
        return scene;
    }

    /// <summary>
    /// Reads the pan sprite's name, or null while bowlitem7 has no sprite.
    /// </summary>
    static Func<string> PanSprite = () => Get<SpriteRenderer>("bowlitem7").sprite?.name;

    [Fact]
    public void FryingPoursOilTakesEachIngredientAndStirs()
    {
        biryani_sc1 scene = Kitchen<biryani_sc1>(10, out GameObject[] items);
        // One frame runs the scene's Start before the stove button is pressed.
        Host.Frame();
        scene.OnbuttonStove(0);
        Host.Run(7f);
        Assert.True(Get<SpriteRenderer>("Oilbottle").enabled && Get<ParticleSystem>("oil").isPlaying);
        // This is 15 s after the stove was lit, by which time the oil has filled the pan and the
        // bottle is hidden.
        Host.Run(8f);
        Assert.Equal(1f, GameObject.Find("oilinpan").transform.localScale.x, 3);
        Assert.False(Get<SpriteRenderer>("Oilbottle").enabled);
        Assert.Equal(6.13f, GameObject.Find("MakingItems").transform.localPosition.x, 3);
        // After frying, the items carry a Drag component, which is what lets DragOnto move them.
        Assert.NotNull(items[0].GetComponent<Drag>());

        for (int i = 0; i < 7; i++)
        {
            // The first seven ingredients go in one at a time; each one lights its own bowl sprite
            // and hides the item.
            DragOnto(items[i], GameObject.Find("rect"));
            Host.Run(0.5f);
            Assert.True(Get<SpriteRenderer>("bowlitem" + i).enabled);
            Assert.False(items[i].activeSelf);
        }
        Host.Run(1f);
        Assert.Equal(-4.93f, items[7].transform.position.x, 3);
        // The eighth item is the stirrer; stirring it has to bring the pan through the step5
        // sprite.
        Assert.Contains("step5", Stir(items[7], 10f, 18f, 600, PanSprite));
        Host.Run(1f);
        Assert.False(items[7].activeSelf);
        Host.Run(1f);
        DragOnto(items[8], GameObject.Find("rect"));
        Host.Run(1.5f);
        Assert.True(Get<SpriteRenderer>("bowlitem8").enabled);
        // Next stays off until the final stir is done.
        Assert.False(Get<tk2dButton>("next").enabled);
        Stir(items[9], 10f, 18f, 260, PanSprite);
        Assert.Equal("step7final", PanSprite());
        Assert.True(Get<tk2dButton>("next").enabled && Get<MeshRenderer>("next").enabled);
        Assert.Equal(3, LevelAfter(() => scene.nextBtn(0)));
    }

    [Fact]
    public void RiceIsPouredThenCookedInTheTurningPot()
    {
        biryani_sc2 scene = Kitchen<biryani_sc2>(2, out GameObject[] items);
        Host.Run(3f);
        DragOnto(items[0], GameObject.Find("rect"));
        Host.Run(1f);
        // Dropped rice changes sprite in stages, to 1_03 after 1 s and to 3_03 after 2 s more.
        Assert.Equal("1_03", items[0].GetComponent<SpriteRenderer>().sprite.name);
        Host.Run(2f);
        Assert.Equal("3_03", items[0].GetComponent<SpriteRenderer>().sprite.name);
        Host.Run(5f);
        Assert.Equal(1f, GameObject.Find("bowlitem0").transform.localScale.y, 3);
        Assert.False(items[0].activeSelf);

        DragOnto(items[1], GameObject.Find("rect"));
        // No frame runs between the drop and this check, so the second item is hidden during the
        // drop itself.
        Assert.False(items[1].activeSelf);
        Host.Run(1f);
        Assert.True(Get<SpriteRenderer>("bowlitem1").enabled);
        Host.Run(2f);
        // The pot has started turning within 3 s of the second drop.
        Assert.NotEqual(0f, GameObject.Find("BOWLITEMS").transform.rotation.eulerAngles.z);
        Host.Run(7f);
        Assert.Equal("boiledrice_03", Get<SpriteRenderer>("bowlitem1").sprite.name);
        Assert.False(Get<tk2dButton>("next").enabled);
        Host.Run(8.5f);
        // Another 8.5 s of cooking stops the pot and brings up the next button.
        Assert.False(Get<rotateSomething>("BOWLITEMS").enabled);
        Assert.True(Get<tk2dButton>("next").enabled && Get<MeshRenderer>("next").enabled);
        Assert.Equal(4, LevelAfter(() => scene.nextBtn(0)));
    }

    [Fact]
    public void ColourTurnsThePotAndTheLidClosesAfterTheLast()
    {
        biryani_sc3 scene = Kitchen<biryani_sc3>(5, out GameObject[] items);
        Host.Frame();
        for (int i = 0; i < 5; i++)
        {
            DragOnto(items[i], GameObject.Find("rect"));
            Host.Run(0.5f);
            Assert.True(Get<SpriteRenderer>("bowlitem" + i).enabled);
        }
        // The pot starts turning once all five ingredients are in.
        Assert.True(Get<rotateSomething>("BOWLITEMS").enabled);
        Host.Run(4f);
        // GameObject.Find gives null once the smoke is destroyed, and a destroyed object tests
        // false.
        Assert.False(GameObject.Find("Smoke Bulk"));
        Assert.False(Get<tk2dButton>("next").enabled);
        Host.Run(4f);
        Assert.Equal("foodcolorinpot_03", Get<SpriteRenderer>("bowlitem3").sprite.name);
        // The lid has come down over the pot, and after the last ingredient the next button is on
        // and afterpart is playing.
        Assert.Equal(-0.2f, GameObject.Find("lid").transform.position.y, 3);
        Assert.True(Get<tk2dButton>("next").enabled && Get<ParticleSystem>("afterpart").isPlaying);
        Assert.Equal(5, LevelAfter(() => scene.nextBtn(0)));
    }
}
