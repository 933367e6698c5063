// Stand-in for the iTween tweening package: MoveTo and RotateTo with the keys the game passes
// (x, y, time, islocal, easetype linear, looptype pingPong, oncomplete sent by SendMessage).
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }
    public enum LoopType { none, pingPong }

    bool rotate, local, done;
    Vector3 from, to;
    float duration, elapsed;
    LoopType loopType;
    string oncomplete;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, false);

    /// <summary>Each angle turns the shorter way round.</summary>
    public static void RotateTo(GameObject target, Hashtable args) => Launch(target, args, true);

    static void Launch(GameObject target, Hashtable args, bool rotate)
    {
        foreach (iTween old in target.GetComponents<iTween>().Where(t => t.rotate == rotate))
        {
            old.done = true;
            Destroy(old);
        }
        bool local = args["islocal"] is bool b && b;
        Transform t = target.transform;
        Vector3 from = rotate ? (local ? t.localEulerAngles : t.eulerAngles) : (local ? t.localPosition : t.position);
        Vector3 to = from;
        // Only x and y are read here; a z key is ignored, whereas iTween also moves or turns along
        // z.
        if (args.ContainsKey("x")) to.x = Convert.ToSingle(args["x"]);
        if (args.ContainsKey("y")) to.y = Convert.ToSingle(args["y"]);
        if (rotate) to = new Vector3(from.x + Mathf.DeltaAngle(from.x, to.x), from.y + Mathf.DeltaAngle(from.y, to.y), from.z);
        iTween tween = target.AddComponent<iTween>();
        tween.rotate = rotate;
        tween.local = local;
        tween.from = from;
        tween.to = to;
        tween.duration = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1;
        tween.loopType = args["looptype"] is LoopType l ? l : LoopType.none;
        tween.oncomplete = args["oncomplete"] as string;
    }

    void Update()
    {
        if (done) return;
        elapsed += Time.deltaTime;
        // Motion is always linear because the easetype key is never read, while iTween applies the
        // ease it names.
        float k = duration > 0 ? Mathf.Clamp01(elapsed / duration) : 1;
        Vector3 v = from + (to - from) * k;
        if (rotate && local) transform.localEulerAngles = v;
        else if (rotate) transform.eulerAngles = v;
        else if (local) transform.localPosition = v;
        else transform.position = v;
        if (k < 1) return;
        if (loopType == LoopType.pingPong)
        {
            (from, to) = (to, from);
            elapsed = 0;
            return;
        }
        done = true;
        Destroy(this);
        if (oncomplete != null) gameObject.SendMessage(oncomplete);
    }
}
