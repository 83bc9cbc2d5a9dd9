/*
 * Drives a Drag item with simulated mouse input from Host and checks that it follows the pointer
 * while held and springs back on release. It then checks that stirring with the spoon and then the
 * whisk steps the bowl picture forward, and that moving the tool back and forth over the dough
 * steps it through its sprites. All three stages share one scene, so objects made for an earlier
 * stage are still there in later ones.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class DragTests : SceneTest
{
    [Fact]
    public void DraggedItemsFollowTheMouseReturnStirAndKnead()
    {
        GameObject item = Make("Item1", null, typeof(SpriteRenderer), typeof(Drag));
        item.transform.position = new Vector3(1, 1, 0);
        Host.MoveMouseTo(item.transform.position);
        Host.Press();
        // The press gets a frame of its own before the mouse moves, and the position is read only
        // after the next frame.
        Host.Frame();
        Host.MoveMouseTo(new Vector3(3, -1, 0));
        Host.Frame();
        Assert.Equal(3f, item.transform.position.x, 3);
        Assert.Equal(-1f, item.transform.position.y, 3);
        // While held, the item draws at sorting order 350, above the 0 it returns to on release.
        Assert.Equal(350, item.GetComponent<SpriteRenderer>().sortingOrder);
        Host.Release();
        Host.Frame();
        // On release the item goes back to the point where it was picked up, (1, 1, 0), not to
        // where the mouse let go.
        Assert.Equal(new Vector3(1, 1, 0), item.transform.position);
        Assert.Equal(0, item.GetComponent<SpriteRenderer>().sortingOrder);

        for (int i = 0; i <= 8; i++) Make("bowlitem" + i, null, typeof(SpriteRenderer));
        Make("oilinpan", null, typeof(SpriteRenderer));
        Make("Game");
        Make("next", null, typeof(tk2dButton), typeof(MeshRenderer));
        GameObject spoon = Make("Item8", null, typeof(SpriteRenderer), typeof(Drag));
        spoon.transform.position = new Vector3(13, 0.6f, 0);
        // The sampler also asserts that the spoon keeps y 0.6 and an x between 12.9 and 15.5
        // during the stroke. The names it returns for bowlitem7 are collected into pan.
        List<string> pan = Stir(spoon, 10f, 18f, 600, () =>
        {
            Vector3 p = spoon.transform.position;
            Assert.True(p.x >= 12.9f && p.x <= 15.5f && p.y == 0.6f, "kept on the pan's line");
            return Get<SpriteRenderer>("bowlitem7").sprite?.name;
        });
        // Distinct keeps the order of first appearance, so the bowl must start with no sprite and
        // then pass step2 to step5 in that order.
        Assert.Equal(new[] { null, "step2", "step3", "step4", "step5" }, pan.Distinct());
        Assert.Equal(0f, spoon.GetComponent<SpriteRenderer>().color.a);
        Assert.False(Get<SpriteRenderer>("oilinpan").enabled);

        GameObject whisk = Make("Item10", null, typeof(SpriteRenderer), typeof(Drag));
        whisk.transform.position = new Vector3(15, 0.6f, 0);
        // The whisk's samples are ignored; only its end state is checked, which is the final bowl
        // sprite and the shown next button.
        Stir(whisk, 10f, 18f, 260, () => 0);
        Assert.Equal("step7final", Get<SpriteRenderer>("bowlitem7").sprite.name);
        Assert.True(Get<tk2dButton>("next").enabled && Get<MeshRenderer>("next").enabled);

        Make("Flour", null, typeof(MeshRenderer));
        Make("Sc3next", null, typeof(tk2dButton), typeof(MeshRenderer));
        Make("SPARKLE (2)", null, typeof(AudioSource));
        Make("Burst (6)", null, typeof(ParticleSystem));
        GameObject dough = Make("Dough1", null, typeof(tk2dSprite), typeof(BoxCollider));
        dough.transform.position = new Vector3(-3, 0, 0);
        GameObject tool = Make("Tool", null, typeof(SpriteRenderer), typeof(tk2dSprite), typeof(Drag));
        tool.transform.position = new Vector3(-3, -1, 0);
        // The tool sweeps between x -3.4 and -2.6, around the dough at x -3, and the dough's
        // sprite name is sampled each time.
        List<string> kneaded = Stir(tool, -3.4f, -2.6f, 330, () => SpriteOf("Dough1"));
        Assert.Equal(new[] { "", "dough2_sc2_02", "dough3_sc2_02", "dough4_sc2_02" }, kneaded.Distinct());
        // Finishing the kneading hides the flour and turns on Sc3next and the Burst (6) particles.
        Assert.False(Get<MeshRenderer>("Flour").enabled);
        Assert.True(Get<tk2dButton>("Sc3next").enabled && Get<ParticleSystem>("Burst (6)").isPlaying);
    }
}
