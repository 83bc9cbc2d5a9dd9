// Stand-in for iTween (the tweening plug-in), written from the game's calls: MoveTo, ScaleTo and
// RotateTo move the named axes over simulated time after a delay, eased, looped or ping-ponged,
// and a finished tween sends its onComplete message. Each running tween is a component on its object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { easeInBounce, easeInCirc, easeInOutBack, easeInOutBounce, easeInOutQuart, easeOutExpo, linear, spring }

    public enum LoopType { none, loop, pingPong }

    string kind;
    Hashtable args;
    float duration, delay, elapsed;
    bool isLocal, paused, running, backwards;
    EaseType ease;
    LoopType loop;
    Vector3 from, to;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
        // iTween's Hash logs an error and returns null for an odd number of arguments, but this
        // stub keeps the pairs and drops the last item.
        for (int i = 0; i + 1 < args.Length; i += 2) table[(string)args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }

    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }

    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }

    public static void Stop(GameObject target)
    {
        foreach (iTween tween in Tweens(target)) Destroy(tween);
    }

    public static void Pause(GameObject target)
    {
        foreach (iTween tween in Tweens(target)) tween.paused = true;
    }

    public static void Resume(GameObject target)
    {
        foreach (iTween tween in Tweens(target)) tween.paused = false;
    }

    static iTween[] Tweens(GameObject target)
    {
        return Array.ConvertAll(target.components.FindAll(c => c is iTween).ToArray(), c => (iTween)c);
    }

    static void Launch(GameObject target, string kind, Hashtable args)
    {
        foreach (iTween old in Tweens(target))
            if (old.kind == kind) Destroy(old);
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.duration = Number(args["time"], 1f);
        tween.delay = Number(args["delay"], 0f);
        tween.isLocal = args["islocal"] is bool local && local;
        object easeType = args["easetype"];
        tween.ease = easeType is string name ? (EaseType)Enum.Parse(typeof(EaseType), name, true)
                   : easeType is EaseType type ? type : EaseType.easeOutExpo;
        tween.loop = args["looptype"] is LoopType loopType ? loopType : LoopType.none;
    }

    static float Number(object value, float fallback)
    {
        return value == null ? fallback : Convert.ToSingle(value);
    }

    Vector3 Current
    {
        get
        {
            if (kind == "scale") return transform.localScale;
            if (kind == "rotate") return (isLocal ? transform.localRotation : transform.rotation).eulerAngles;
            return isLocal ? transform.localPosition : transform.position;
        }
        set
        {
            if (kind == "scale") transform.localScale = value;
            else if (kind == "rotate" && isLocal) transform.localRotation = Quaternion.Euler(value);
            else if (kind == "rotate") transform.rotation = Quaternion.Euler(value);
            else if (isLocal) transform.localPosition = value;
            else transform.position = value;
        }
    }

    void Update()
    {
        if (paused) return;
        float dt = World.deltaTime;
        if (!running)
        {
            delay -= dt;
            if (delay > 0) return;
            running = true;
            from = Current;
            to = new Vector3(Number(args["x"], from.x), Number(args["y"], from.y), Number(args["z"], from.z));
            dt = -delay;
        }
        elapsed += dt;
        float t = duration <= 0 ? 1 : Math.Min(elapsed / duration, 1);
        Current = backwards ? Vector3.Lerp(to, from, Ease(t)) : Vector3.Lerp(from, to, Ease(t));
        if (t < 1) return;
        if (loop == LoopType.none)
        {
            Destroy(this);
            string onComplete = args["oncomplete"] as string;
            GameObject target = args["oncompletetarget"] as GameObject ?? gameObject;
            if (!string.IsNullOrEmpty(onComplete) && target) target.Send(onComplete, args["oncompleteparams"], false);
            return;
        }
        elapsed -= duration;
        if (loop == LoopType.pingPong) backwards = !backwards;
    }

    float Ease(float t)
    {
        switch (ease)
        {
            case EaseType.linear: return t;
            case EaseType.spring: return 1 - (float)(Math.Cos(t * Math.PI * 2.5) * Math.Pow(1 - t, 2));
            // iTween builds its bounce eases from piecewise parabolas, but this stub builds them
            // from a damped cosine, so the positions in the middle of a tween differ.
            case EaseType.easeInBounce: return 1 - BounceOut(1 - t);
            case EaseType.easeInOutBounce: return t < 0.5f ? (1 - BounceOut(1 - 2 * t)) / 2 : (1 + BounceOut(2 * t - 1)) / 2;
            case EaseType.easeInCirc: return 1 - (float)Math.Sqrt(1 - t * t);
            case EaseType.easeInOutQuart: return t < 0.5f ? 8 * t * t * t * t : 1 - 8 * (float)Math.Pow(1 - t, 4);
            case EaseType.easeInOutBack: return t < 0.5f ? Back(2 * t) / 2 : 1 - Back(2 - 2 * t) / 2;
            default: return t >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
        }
    }

    // Falls to 1 and bounces back up three times, each bounce lower than the last.
    static float BounceOut(float t)
    {
        return 1 - (float)(Math.Abs(Math.Cos(t * Math.PI * 3.5)) * Math.Pow(1 - t, 2));
    }

    // Pulls back a little before going forward.
    static float Back(float t)
    {
        // iTween's back easing overshoots by 1.70158, scaled by 1.525 for easeInOutBack, but this
        // stub pulls back further with 2.5.
        const float pull = 2.5f;
        return t * t * ((pull + 1) * t - pull);
    }
}
