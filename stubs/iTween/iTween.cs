// Stand-in for the iTween plugin, not the plugin: MoveTo, ScaleTo and PunchPosition with the keys
// src/ passes ("position", "x", "y", "time", "delay", "easetype", "looptype", "oncomplete",
// "ignoretimescale"), Stop and Count. Tweens advance with the engine stand-in's frame loop and call
// "oncomplete" by SendMessage on the object when they end.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween
{
    public enum EaseType { easeInQuad, easeOutQuad, easeInCubic, easeOutExpo, easeOutBounce, linear }
    public enum LoopType { none }

    class Run { public GameObject target; public string kind; }
    static readonly List<Run> runs = new List<Run>();

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Vector3 from = target.transform.position, to = Goal(args, "position", from);
        Start("move", target, args, (t, e) => target.transform.position = from + (to - from) * e(t), () => from = target.transform.position);
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Vector3 from = target.transform.localScale, to = Goal(args, "scale", from);
        Start("scale", target, args, (t, e) => target.transform.localScale = from + (to - from) * e(t), () => from = target.transform.localScale);
    }

    static Vector3 Goal(Hashtable args, string key, Vector3 current)
    {
        Vector3 to = args.ContainsKey(key) ? (Vector3)args[key] : current;
        if (args.ContainsKey("x")) to.x = Number(args, "x", 0);
        if (args.ContainsKey("y")) to.y = Number(args, "y", 0);
        return to;
    }

    public static void PunchPosition(GameObject target, Hashtable args)
    {
        Vector3 home = target.transform.position;
        Vector3 amount = new Vector3(Number(args, "x", 0), Number(args, "y", 0), 0);
        // A punch swings out by the amount and settles back with a decaying oscillation.
        Start("punch", target, args, (t, e) => target.transform.position = home + amount * (float)(Math.Sin(t * Math.PI * 6) * (1 - t)),
            () => home = target.transform.position);
    }

    public static void Stop(GameObject target)
    {
        foreach (Run r in runs.ToArray()) if (r.target == target) runs.Remove(r);
    }

    /// <summary>Tweens on the object, waiting out their delay or running.</summary>
    public static int Count(GameObject target)
    {
        return runs.FindAll(r => r.target == target).Count;
    }

    static float Number(Hashtable args, string key, float fallback)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
    }

    static void Start(string kind, GameObject target, Hashtable args, Action<float, Func<float, float>> apply, Action begin)
    {
        float time = Number(args, "time", 1), delay = Number(args, "delay", 0), elapsed = 0;
        bool unscaled = args.ContainsKey("ignoretimescale") && (bool)args["ignoretimescale"];
        EaseType ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.easeOutExpo;
        string complete = args["oncomplete"] as string;
        // As iTween does, a new tween of a kind ends the running one of that kind on the object.
        foreach (Run r in runs.ToArray()) if (r.target == target && r.kind == kind) runs.Remove(r);
        var run = new Run { target = target, kind = kind };
        runs.Add(run);
        bool begun = false;
        Host.AddTicker(() =>
        {
            if (!runs.Contains(run) || target == null) { runs.Remove(run); return false; }
            elapsed += unscaled ? Host.FrameTime : Time.deltaTime;
            if (elapsed < delay) return true;
            if (!begun) { begun = true; begin(); }
            float t = time <= 0 ? 1 : Math.Min(1, (elapsed - delay) / time);
            apply(t, x => Ease(ease, x));
            if (t < 1) return true;
            runs.Remove(run);
            if (complete != null) target.SendMessage(complete, null, SendMessageOptions.DontRequireReceiver);
            return false;
        });
    }

    static float Ease(EaseType ease, float t)
    {
        switch (ease)
        {
            case EaseType.easeInQuad: return t * t;
            case EaseType.easeOutQuad: return -t * (t - 2);
            case EaseType.easeInCubic: return t * t * t;
            case EaseType.easeOutExpo: return t >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
            case EaseType.easeOutBounce:
                if (t < 1 / 2.75f) return 7.5625f * t * t;
                if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
                if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
                t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
            default: return t;
        }
    }
}
