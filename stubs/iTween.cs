// Stand-in for the iTween plug-in: tweens linearly over the engine stand-in's frames and then sends
// oncomplete to oncompletetarget. Easing, named tweens and ignoretimescale are not supported.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    string property;
    Vector3[] points;
    Color fromColor;
    Color toColor;
    float time;
    float delay;
    float elapsed;
    string oncomplete;
    GameObject oncompletetarget;

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Vectors(target, args, Local(args) ? "localPosition" : "position", false, false);
    }

    public static void MoveFrom(GameObject target, Hashtable args)
    {
        Vectors(target, args, Local(args) ? "localPosition" : "position", true, false);
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Vectors(target, args, "localScale", false, false);
    }

    public static void ScaleFrom(GameObject target, Hashtable args)
    {
        Vectors(target, args, "localScale", true, false);
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Vectors(target, args, "localEulerAngles", false, false);
    }

    public static void RotateFrom(GameObject target, Hashtable args)
    {
        Vectors(target, args, "localEulerAngles", true, false);
    }

    // x, y and z count whole turns.
    public static void RotateBy(GameObject target, Hashtable args)
    {
        Vectors(target, args, "localEulerAngles", false, true);
    }

    public static void FadeTo(GameObject target, Hashtable args)
    {
        Colors(target, args, false);
    }

    public static void FadeFrom(GameObject target, Hashtable args)
    {
        Colors(target, args, true);
    }

    public static void ColorTo(GameObject target, Hashtable args)
    {
        Colors(target, args, false);
    }

    public static void ColorFrom(GameObject target, Hashtable args)
    {
        Colors(target, args, true);
    }

    static bool Local(Hashtable args)
    {
        return args.Contains("islocal") && (bool)args["islocal"];
    }

    static float Read(Hashtable args, string key, float current)
    {
        return args.Contains(key) ? (float)args[key] : current;
    }

    static Vector3 Read(Hashtable args, Vector3 current)
    {
        if (args.Contains("position"))
        {
            return (Vector3)args["position"];
        }
        return new Vector3(Read(args, "x", current.x), Read(args, "y", current.y), Read(args, "z", current.z));
    }

    static iTween Launch(GameObject target, Hashtable args, string property)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.property = property;
        tween.time = Read(args, "time", 1f);
        tween.delay = Read(args, "delay", 0f);
        tween.oncomplete = args["oncomplete"] as string;
        tween.oncompletetarget = args.Contains("oncompletetarget") ? (GameObject)args["oncompletetarget"] : target;
        return tween;
    }

    static void Vectors(GameObject target, Hashtable args, string property, bool from, bool by)
    {
        iTween tween = Launch(target, args, property);
        Vector3 current = tween.Value;
        Vector3 end = by ? current + Read(args, Vector3.zero) * 360f : Read(args, current);
        if (args.Contains("path"))
        {
            // A path is followed here as straight legs between its nodes; iTween itself moves
            // along a curved spline through path nodes.
            Vector3[] path = (Vector3[])args["path"];
            tween.points = new Vector3[path.Length + 1];
            tween.points[0] = current;
            path.CopyTo(tween.points, 1);
        }
        else
        {
            tween.points = from ? new Vector3[] { end, current } : new Vector3[] { current, end };
        }
    }

    static void Colors(GameObject target, Hashtable args, bool from)
    {
        iTween tween = Launch(target, args, "color");
        // Only this object's own Renderer material is read and tinted, whereas iTween's colour and
        // fade tweens also reach child objects by default.
        Color current = target.GetComponent<Renderer>().material.color;
        Color end = args.Contains("color") ? (Color)args["color"] : current;
        end.a = Read(args, "alpha", end.a);
        tween.fromColor = from ? end : current;
        tween.toColor = from ? current : end;
    }

    Vector3 Value
    {
        get
        {
            switch (property)
            {
                case "position":
                    return transform.position;
                case "localPosition":
                    return transform.localPosition;
                case "localScale":
                    return transform.localScale;
                default:
                    return transform.localEulerAngles;
            }
        }
        set
        {
            switch (property)
            {
                case "position":
                    transform.position = value;
                    break;
                case "localPosition":
                    transform.localPosition = value;
                    break;
                case "localScale":
                    transform.localScale = value;
                    break;
                default:
                    transform.localEulerAngles = value;
                    break;
            }
        }
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay)
        {
            return;
        }
        float t = time > 0f ? System.Math.Min(1f, (elapsed - delay) / time) : 1f;
        if (property == "color")
        {
            GetComponent<Renderer>().material.color = new Color(fromColor.r + (toColor.r - fromColor.r) * t, fromColor.g + (toColor.g - fromColor.g) * t, fromColor.b + (toColor.b - fromColor.b) * t, fromColor.a + (toColor.a - fromColor.a) * t);
        }
        else
        {
            // Linear along the nodes, each leg taking an equal share of the time.
            int legs = points.Length - 1;
            int leg = System.Math.Min((int)(t * legs), legs - 1);
            Value = legs == 0 ? points[0] : points[leg] + (points[leg + 1] - points[leg]) * (t * legs - leg);
        }
        if (t >= 1f)
        {
            Destroy(this);
            if (oncomplete != null)
            {
                // The message always carries null here, whereas iTween passes the oncompleteparams
                // value when one is given.
                oncompletetarget.SendMessage(oncomplete, null);
            }
        }
    }
}
