// Stand-in for LeanTween (not served here), a working replacement: tweens move and turn their
// object over the frames, after their delay, with their ease, driven by a hidden object's Update.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType
{
    linear,
    easeInOutSine
}

public class LTDescr
{
    internal GameObject gameObject;
    internal float delay;
    internal float time;
    internal float passed;
    internal LeanTweenType ease = LeanTweenType.linear;
    internal Func<Action<float>> begin;
    internal Action<float> apply;

    public LTDescr setDelay(float delay)
    {
        this.delay = delay;
        return this;
    }

    public LTDescr setEase(LeanTweenType ease)
    {
        this.ease = ease;
        return this;
    }
}

public class LeanTween : MonoBehaviour
{
    static LeanTween instance;
    List<LTDescr> tweens = new List<LTDescr>();

    static LTDescr Add(GameObject gameObject, float time, Func<Action<float>> begin)
    {
        if (instance == null)
        {
            var go = new GameObject("~LeanTween");
            DontDestroyOnLoad(go);
            instance = go.AddComponent<LeanTween>();
        }
        var d = new LTDescr { gameObject = gameObject, time = time, begin = begin };
        instance.tweens.Add(d);
        return d;
    }

    /// <summary>
    /// A tween reads its start value when its delay ends.
    /// </summary>
    void Update()
    {
        foreach (LTDescr d in tweens.ToArray())
        {
            if (d.gameObject == null)
            {
                tweens.Remove(d);
                continue;
            }
            d.delay -= Time.deltaTime;
            if (d.delay > 1e-6f) continue;
            if (d.apply == null) d.apply = d.begin();
            d.passed += Time.deltaTime;
            float t = d.time > 0f ? Mathf.Clamp(d.passed / d.time, 0f, 1f) : 1f;
            d.apply(d.ease == LeanTweenType.easeInOutSine ? -0.5f * ((float)Math.Cos(Math.PI * t) - 1f) : t);
            if (t >= 1f) tweens.Remove(d);
        }
    }

    public static LTDescr move(GameObject gameObject, Vector3 to, float time)
    {
        Transform t = gameObject.transform;
        return Add(gameObject, time, () =>
        {
            Vector3 from = t.position;
            return r => t.position = from + (to - from) * r;
        });
    }

    public static LTDescr moveLocalY(GameObject gameObject, float to, float time)
    {
        Transform t = gameObject.transform;
        return Add(gameObject, time, () =>
        {
            float from = t.localPosition.y;
            return r => t.localPosition = new Vector3(t.localPosition.x, from + (to - from) * r, t.localPosition.z);
        });
    }

    /// <summary>
    /// Turns about z the short way round to the target angle.
    /// </summary>
    public static LTDescr rotateLocal(GameObject gameObject, Vector3 to, float time)
    {
        Transform t = gameObject.transform;
        return Add(gameObject, time, () =>
        {
            float from = t.localEulerAngles.z;
            float turn = ((to.z - from) % 360f + 540f) % 360f - 180f;
            return r => t.localRotation = Quaternion.Euler(0f, 0f, from + turn * r);
        });
    }

    /// <summary>
    /// True while the object has a tween, running or waiting for its delay.
    /// </summary>
    public static bool isTweening(GameObject gameObject)
    {
        return instance != null && instance.tweens.Exists(d => d.gameObject == gameObject);
    }

    public static void cancel(GameObject gameObject)
    {
        if (instance != null) instance.tweens.RemoveAll(d => d.gameObject == gameObject);
    }
}
