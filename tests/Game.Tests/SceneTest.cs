using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts in a new world (objects, time, mouse, saved preferences, the game's singletons)
/// with a main camera, and builds the placeholder objects its scripts look up.</summary>
public abstract class SceneTest
{
    /// <summary>
    /// Preferences are deleted before Restart, so the singletons start from empty saved data.
    /// </summary>
    protected SceneTest()
    {
        Host.Log = false;
        PlayerPrefs.DeleteAll();
        Restart();
        AppLovin.preloadedCount = AppLovin.shownCount = 0;
    }

    /// <summary>As after a restart of the game: a new world with a main camera, and the game's singletons made anew from the saved preferences.</summary>
    protected static void Restart()
    {
        Host.Reset();
        // Only static non-public fields whose type is the class itself are cleared, so the next
        // access builds a new instance.
        foreach (Type type in new[] { typeof(GameManager), typeof(Preferences), typeof(adsManager), typeof(BgSoundController) })
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.NonPublic))
                if (field.FieldType == type) field.SetValue(null, null);
        GameObject camera = Make("tk2dCamera", null, typeof(Camera));
        // Tagged so that Camera.main finds it.
        camera.tag = "MainCamera";
        // Ten units in front of the z 0 plane where the placeholders sit.
        camera.transform.position = new Vector3(0, 0, -10);
    }

    /// <summary>A placeholder object with the components the scripts ask of it.</summary>
    protected static GameObject Make(string name, GameObject parent = null, params Type[] components)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        // Zero relative to the parent when there is one.
        go.transform.localPosition = new Vector3();
        MethodInfo add = typeof(GameObject).GetMethod("AddComponent");
        // Component types are known only at run time, so the generic AddComponent is called
        // through reflection.
        foreach (Type type in components) add.MakeGenericMethod(type).Invoke(go, null);
        return go;
    }

    /// <summary>Placeholder objects for each name, with the same components.</summary>
    protected static void MakeAll(Type[] components, params string[] names)
    {
        foreach (string name in names) Make(name, null, components);
    }

    protected static T Get<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static string SpriteOf(string name)
    {
        return Get<tk2dSprite>(name).CurrentSprite.name;
    }

    /// <summary>Presses the mouse on the item, moves it onto the target over a few frames and releases it.</summary>
    protected static void DragOnto(GameObject item, GameObject target)
    {
        Vector3 from = item.transform.position, to = target.transform.position;
        Host.MoveMouseTo(from);
        Host.Press();
        Host.Frame();
        // Five steps at t 0.2 to 1. From x -3 to 3 the mouse goes -1.8, -0.6, 0.6, 1.8, 3, keeping
        // the item's z.
        for (int i = 1; i <= 5; i++)
        {
            float t = i / 5f;
            Host.MoveMouseTo(new Vector3(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t, from.z));
            Host.Frame();
        }
        Host.Release();
        Host.Frame();
    }

    /// <summary>Presses a button's handler and runs a frame: the level that is loaded then.</summary>
    protected static int LevelAfter(Action press)
    {
        press();
        Host.Frame();
        return Application.loadedLevel;
    }

    /// <summary>A click (press and release) on this world point.</summary>
    protected static void Click(Vector3 world)
    {
        Host.MoveMouseTo(world);
        Host.Press();
        Host.Frame();
        Host.Release();
        Host.Frame();
    }

    // Holds the mouse on the item and moves it to and fro between two x's, one unit above where it was, for some frames; returns what each frame showed.
    protected static List<T> Stir<T>(GameObject item, float left, float right, int frames, System.Func<T> seen)
    {
        List<T> shown = new List<T>();
        Vector3 start = item.transform.position;
        Host.MoveMouseTo(start);
        Host.Press();
        Host.Frame();
        for (int i = 0; i < frames; i++)
        {
            // Ten frames at the left x, then ten at the right, repeating.
            Host.MoveMouseTo(new Vector3(i % 20 < 10 ? left : right, start.y + 1, start.z));
            Host.Frame();
            shown.Add(seen());
        }
        Host.Release();
        Host.Frame();
        return shown;
    }
}
