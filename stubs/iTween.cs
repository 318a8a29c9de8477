// Small working replacement for the iTween tween library, written from this game's calls: tweens
// run on the target object over game time (or unscaled time).
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutSine, easeInOutSine, easeOutBack, easeOutElastic, spring }
    public enum LoopType { pingPong }

    enum Kind { Move, Scale, Value }
    Kind kind;
    Vector3 from, to, by;
    bool fixedFrom, relative, begun, done, local, unscaled, pingPong;
    float delay, time = 1, waited, elapsed;
    EaseType ease;
    string onupdate, oncomplete;
    GameObject oncompletetarget;

    public static Hashtable Hash(params object[] args)
    {
        var h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[((string)args[i]).ToLowerInvariant()] = args[i + 1];
        return h;
    }

    public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, true, false); }
    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, false, false); }
    public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, false, true); }
    public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, true, false); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, false, false); }
    /// <summary>
    /// Only float from and to values are read, where iTween also tweens vectors, colours and rects.
    /// </summary>
    public static void ValueTo(GameObject target, Hashtable args)
    {
        iTween t = Launch(target, args, Kind.Value, false, false);
        t.fixedFrom = true;
        t.from = new Vector3(Convert.ToSingle(args["from"]), 0, 0);
        t.to = new Vector3(Convert.ToSingle(args["to"]), 0, 0);
    }

    public static void Stop(GameObject target)
    {
        foreach (iTween t in target.GetComponents<iTween>())
        {
            t.done = true;
            Destroy(t);
        }
    }

    static iTween Launch(GameObject target, Hashtable args, Kind kind, bool fromGiven, bool relative)
    {
        iTween t = target.AddComponent<iTween>();
        t.kind = kind;
        t.local = args["islocal"] is bool l && l;
        t.unscaled = args["ignoretimescale"] is bool u && u;
        t.pingPong = args["looptype"] is LoopType lt && lt == LoopType.pingPong;
        if (args["time"] != null) t.time = Convert.ToSingle(args["time"]);
        if (args["delay"] != null) t.delay = Convert.ToSingle(args["delay"]);
        // Without an easetype the tween stays linear, where iTween defaults to easeOutExpo.
        if (args["easetype"] is EaseType e) t.ease = e;
        t.onupdate = args["onupdate"] as string;
        t.oncomplete = args["oncomplete"] as string;
        t.oncompletetarget = args["oncompletetarget"] as GameObject ?? target;
        if (kind == Kind.Value) return t;
        // position is read only as a Vector3; iTween also accepts a Transform there.
        Vector3 now = t.Current(), given = args["position"] is Vector3 p ? p : now;
        if (relative) given = Vector3.zero;
        foreach (string axis in new[] { "x", "y", "z" })
            if (args[axis] != null)
            {
                float v = Convert.ToSingle(args[axis]);
                given = new Vector3(axis == "x" ? v : given.x, axis == "y" ? v : given.y, axis == "z" ? v : given.z);
            }
        t.relative = relative;
        if (relative) t.by = given;
        else if (fromGiven)
        {
            t.fixedFrom = true;
            t.from = given;
            t.to = now;
            t.Apply(given);
        }
        else t.to = given;
        return t;
    }

    Vector3 Current()
    {
        if (kind == Kind.Scale) return transform.localScale;
        return local ? transform.localPosition : transform.position;
    }

    void Apply(Vector3 v)
    {
        if (kind == Kind.Scale) transform.localScale = v;
        else if (kind == Kind.Value) gameObject.SendMessage(onupdate, v.x);
        else if (local) transform.localPosition = v;
        else transform.position = v;
    }

    void Update()
    {
        if (done) return;
        float dt = unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
        waited += dt;
        if (waited < delay - 1e-5f) return;
        if (!begun)
        {
            begun = true;
            if (!fixedFrom) { from = Current(); if (relative) to = from + by; }
            dt = waited - delay;
        }
        elapsed += dt;
        float p = time > 0 ? elapsed / time : 1;
        if (pingPong) p = p % 2 > 1 ? 2 - p % 2 : p % 2;
        else p = Math.Min(p, 1);
        Apply(from + (to - from) * Ease(p));
        if (pingPong || p < 1 - 1e-5f) return;
        done = true;
        Destroy(this);
        if (oncomplete != null) oncompletetarget.SendMessage(oncomplete);
    }

    float Ease(float p)
    {
        const float s = 1.70158f;
        double q = p - 1;
        switch (ease)
        {
            case EaseType.easeOutSine: return (float)Math.Sin(p * Math.PI / 2);
            case EaseType.easeInOutSine: return (float)(1 - Math.Cos(Math.PI * p)) / 2;
            case EaseType.easeOutBack: return (float)(1 + (s + 1) * q * q * q + s * q * q);
            case EaseType.easeOutElastic: return p <= 0 || p >= 1 ? p : (float)(Math.Pow(2, -10 * p) * Math.Sin((10 * p - 0.75) * 2 * Math.PI / 3) + 1);
            case EaseType.spring: return (float)(1 - q * q * Math.Cos(2.5 * Math.PI * p));
            default: return p;
        }
    }
}
