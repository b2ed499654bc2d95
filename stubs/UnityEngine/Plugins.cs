// Stand-ins for the Unity plug-ins the scripts use; none is the plug-in itself:
// HighlightingSystem's HighlightableObject (keeps whether it flashes and in which colours),
// DOTween's DOScaleY and iTween's ScaleTo/MoveTo (tween over frames on the engine stand-in), and
// Standard Assets' first-person controllers (placeholder scripts; only enabled is used).
using System;
using System.Collections;
using StandIn;
using UnityEngine;

public class HighlightableObject : MonoBehaviour
{
    public bool flashing { get; private set; }
    public Color flashingStartColor { get; private set; }
    public Color flashingEndColor { get; private set; }

    public void FlashingOn(Color color1, Color color2, float freq)
    {
        flashing = true;
        flashingStartColor = color1;
        flashingEndColor = color2;
    }

    public void FlashingOff() => flashing = false;

    public override string ToString() => "HighlightableObject " + (flashing ? "flashing " + flashingStartColor + "->" + flashingEndColor : "off");
}

public class iTween
{
    public enum EaseType { linear, easeInOutSine }

    public static void ScaleTo(GameObject target, Vector3 scale, float time)
    {
        var from = target.transform.localScale;
        Engine.AddTween(target, "scale", time, k => target.transform.localScale = Vector3.Lerp(from, scale, k));
    }

    public static void MoveTo(GameObject target, Vector3 position, float time) => MoveTo(target, position, time, EaseType.linear);

    /// <summary>Reads "position", "time" and "easeType".</summary>
    public static void MoveTo(GameObject target, Hashtable args) =>
        MoveTo(target, (Vector3)args["position"], Convert.ToSingle(args["time"]), args["easeType"] is EaseType e ? e : EaseType.linear);

    static void MoveTo(GameObject target, Vector3 position, float time, EaseType ease)
    {
        var from = target.transform.position;
        Engine.AddTween(target, "move", time, k => target.transform.position =
            Vector3.Lerp(from, position, ease == EaseType.easeInOutSine ? (1 - (float)Math.Cos(Math.PI * k)) / 2 : k));
    }
}

namespace DG.Tweening
{
    public class Tweener { }

    public static class ShortcutExtensions
    {
        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            float from = target.localScale.y;
            Engine.AddTween(target, "scaleY", duration, k =>
            {
                var s = target.localScale;
                s.y = Mathf.Lerp(from, endValue, k);
                target.localScale = s;
            });
            return new Tweener();
        }
    }
}

namespace UnityStandardAssets.Characters.FirstPerson
{
    public class FirstPersonController : MonoBehaviour { }
    public class RigidbodyFirstPersonController : MonoBehaviour { }
}
