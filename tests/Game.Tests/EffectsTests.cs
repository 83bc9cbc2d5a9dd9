/*
 * Checks the looping visual effects, the button pop-in, the pointer hint, the dialogue overlay,
 * the random voice line and the dumpling selection screen. Watch samples a value once per frame
 * and counts reversals of direction, so a swing can be checked for its range and for repeating
 * without pinning exact frame timings. The dialogue, voice, particle and selection checks go
 * through the GameManager.Instance and adsManager.Instance singletons.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectsTests : SceneTest
{
    // Samples a value each frame for some seconds: its lowest, its highest, and how often it turned back.
    static (float low, float high, int turns) Watch(Func<float> value, float seconds)
    {
        // A direction of 0 means nothing has moved yet, so the first movement never counts as a
        // turn.
        float low = value(), high = low, last = low, direction = 0;
        int turns = 0;
        // Time advances by Host.FrameTime, so seconds here are game time and not a count of
        // frames.
        for (float t = 0; t < seconds; t += Host.FrameTime)
        {
            Host.Frame();
            float now = value(), step = now - last;
            // Frames with no change keep the earlier direction. For example, values 0, 1, 1, 0
            // give steps of +1, 0 and -1, which is one turn.
            if (step != 0 && direction != 0 && Math.Sign(step) != Math.Sign(direction)) turns++;
            if (step != 0) direction = step;
            low = Math.Min(low, now);
            high = Math.Max(high, now);
            last = now;
        }
        return (low, high, turns);
    }

    [Fact]
    public void EffectsSpinSwingBlinkAndBringButtonsIn()
    {
        GameObject spinner = Make("spinner", null, typeof(rotateSomething));
        spinner.GetComponent<rotateSomething>().speed = 2f;
        GameObject rotate1 = Make("rotate1", null, typeof(rotateEffect1));
        rotate1.GetComponent<rotateEffect1>().time = 0.5f;
        rotate1.GetComponent<rotateEffect1>().direction = -19f;
        GameObject rotate2 = Make("rotate2", null, typeof(rotateEffect2));
        rotate2.GetComponent<rotateEffect2>().time = 0.5f;
        GameObject fast = Make("fast", null, typeof(scaleFast));
        GameObject bounce = Make("bounce", null, typeof(scaleBounceEfeect));
        bounce.GetComponent<scaleBounceEfeect>().timeDelay = 0.5f;
        GameObject upDown = Make("upDown", null, typeof(scaleupAndDown));
        GameObject leftRight = Make("leftRight", null, typeof(moveleftAndRight));
        leftRight.GetComponent<moveleftAndRight>().timeDelay = 0.5f;
        GameObject moveUp = Make("moveUp", null, typeof(moveupandDown));
        moveUp.GetComponent<moveupandDown>().timeDelay = 0.5f;
        GameObject blinking = Make("blinking", null, typeof(MeshRenderer), typeof(blink));

        Host.Run(1f);
        // One second at speed 2 leaves the spinner at 60 degrees around z.
        Assert.Equal(60f, spinner.transform.rotation.eulerAngles.z, 1);
        var swings = new[] {
            Watch(() => rotate1.transform.rotation.eulerAngles.z, 3f), Watch(() => rotate2.transform.rotation.eulerAngles.z, 3f),
            Watch(() => fast.transform.localScale.x, 3f), Watch(() => bounce.transform.localScale.y, 3f),
            Watch(() => leftRight.transform.position.x, 3f), Watch(() => moveUp.transform.position.y, 3f) };
        // Needing four turns within 3 s means each effect goes back and forth at least twice.
        Assert.All(swings, s => Assert.True(s.turns >= 4, "swings back and forth"));
        // rotate1 swings between its direction value of -19 and 0.
        Assert.Equal((-19f, 0f), (swings[0].low, swings[0].high));
        // scaleFast moves between scale 1 and 1.1, and moveleftAndRight goes up to 0.2 left of its
        // start and back.
        Assert.Equal((1f, 1.1f), (swings[2].low, swings[2].high));
        Assert.Equal((-0.2f, 0f), (swings[4].low, swings[4].high));
        var grows = Watch(() => upDown.transform.localScale.x, 3f);
        // scaleupAndDown only has to grow past 1.04 and reverse twice in 3 s.
        Assert.True(grows.high > 1.04f && grows.turns >= 2, "scaleupAndDown loops");

        // Over 60 frames the blinking renderer has to be seen both on and off.
        bool[] shown = Enumerable.Range(0, 60).Select(_ => { Host.Frame(); return blinking.GetComponent<MeshRenderer>().enabled; }).ToArray();
        Assert.Contains(false, shown);
        Assert.Contains(true, shown);

        GameObject[] buttons = { Make("play"), Make("more") };
        effects popping = Make("Buttons", null, typeof(effects)).GetComponent<effects>();
        popping.obj = buttons;
        popping.Pos = new[] { new Vector3(1, 2, 0), new Vector3(3, 4, 0) };
        popping.callButtonEffect();
        Host.Run(1.5f);
        // At 1.5 s the second button is still at the origin; by 3 s both buttons have reached
        // their Pos entries.
        Assert.Equal(new Vector3(0, 0, 0), buttons[1].transform.localPosition);
        Host.Run(1.5f);
        Assert.Equal((1f, 2f, 3f, 4f), (buttons[0].transform.localPosition.x, buttons[0].transform.localPosition.y,
            buttons[1].transform.localPosition.x, buttons[1].transform.localPosition.y));

        Pointer pointer = Make("PointerScript", null, typeof(Pointer)).GetComponent<Pointer>();
        pointer.point = Make("point");
        // With these arguments the point's local x moves between 1 and 3 and reverses at least
        // four times within a second.
        pointer.CallPointer(1f, 1f, 3f, 1f);
        var path = Watch(() => pointer.point.transform.localPosition.x, 1f);
        Assert.Equal((1f, 3f), (path.low, path.high));
        Assert.True(path.turns >= 4);
    }

    [Fact]
    public void DialogueBlocksTheSceneForItsTimeAndVoicesPlayOne()
    {
        GameObject scene1 = Make("Scene1");
        GameObject button = Make("button", scene1, typeof(tk2dButton), typeof(BoxCollider));
        Make("blacksheet", null, typeof(SpriteRenderer), typeof(BoxCollider));
        GameObject character = Make("Character");
        character.transform.localPosition = new Vector3(0.12f, 9.17f, 0);
        // The Pointer component is used only as a MonoBehaviour to run the GameManager coroutines.
        MonoBehaviour scene = Make("Game", null, typeof(Pointer)).GetComponent<Pointer>();

        scene.StartCoroutine(GameManager.Instance.showDialgue(3.05f));
        // As soon as the dialogue starts, the button's tk2dButton and collider are off and the
        // blacksheet collider is on, which blocks the scene.
        Assert.False(button.GetComponent<tk2dButton>().enabled || button.GetComponent<BoxCollider>().enabled);
        Assert.True(Get<BoxCollider>("blacksheet").enabled);
        Host.Run(2f);
        Assert.Equal(3.05f, character.transform.position.y, 2);
        Host.Run(3.5f);
        Assert.Equal(-16.61f, character.transform.position.x, 2);
        // At 5.5 s the character is off at x -16.61 but the button is still off; by 6.5 s input is
        // back and the character's local y is back to 9.17.
        Assert.False(button.GetComponent<tk2dButton>().enabled);
        Host.Run(1f);
        Assert.True(button.GetComponent<tk2dButton>().enabled && button.GetComponent<BoxCollider>().enabled);
        Assert.False(Get<BoxCollider>("blacksheet").enabled);
        Assert.Equal(9.17f, character.transform.localPosition.y, 2);

        string[] voices = { "Fantastic", "THATS MY STYLE", "Amazing_2", "Its_Gorgeous", "Fabulous", "Amazing_1", "Thats_Amazing_2",
            "Beautiful", "Good_Job", "Gorgeous_1", "Wao_3", "Gorgeous_2", "Awoseme", "Thanks_For_Helping", "So_Cool" };
        MakeAll(new[] { typeof(AudioSource) }, voices);
        GameManager.Instance.playRandomSound();
        // Exactly one of the fifteen voice sources plays.
        Assert.Single(voices, v => Get<AudioSource>(v).isPlaying);

        GameObject particles = Make("particles");
        scene.StartCoroutine(GameManager.Instance.particleFunc(particles));
        Host.Run(0.5f);
        // The particles start low and to the left, and by 1.1 s they have crossed to x > 0.
        Assert.True(particles.transform.position.x < -0.5f && particles.transform.position.y < -2.5f);
        Host.Run(0.6f);
        Assert.True(particles.transform.position.x > 0f);
    }

    [Fact]
    public void DumplingChoiceSlidesCardsInAndStoresTheChoice()
    {
        // Ads are set up first so that the interstitial exists; LevelSelection shows it on its
        // first frame.
        adsManager.Instance.intializeAllAds();
        GoogleMobileAds.Api.InterstitialAd loaded = adsManager.Instance.interstitial;
        GameObject card1 = Make("1"), card2 = Make("2");
        card1.transform.localPosition = card2.transform.localPosition = new Vector3(0, 8, 0);
        Make("Dialogue Selection", null, typeof(AudioSource));
        LevelSelection selection = Make("Game", null, typeof(LevelSelection)).GetComponent<LevelSelection>();

        Host.Frame();
        Assert.True(loaded.isShown);
        Host.Run(0.8f);
        // Card 2 is still at y 8 after 0.8 s, so it comes in later than card 1; by 2.3 s both are
        // near 0.
        Assert.Equal(8f, card2.transform.localPosition.y);
        Host.Run(1.5f);
        Assert.Equal(0.03338832f, card1.transform.localPosition.y, 4);
        Assert.Equal(0.02853572f, card2.transform.localPosition.y, 4);

        selection.Levels(2);
        Host.Frame();
        // Levels(2) stores the choice as SelectedDumpling and loads level 3.
        Assert.Equal((2, 3), (GameManager.Instance.SelectedDumpling, Application.loadedLevel));
        Make("Dialogue Selection", null, typeof(AudioSource));
        // backBtn returns to level 1.
        Assert.Equal(1, LevelAfter(() => selection.backBtn()));
    }
}
