// Stand-in for the iTween tweening package, not iTween itself: MoveBy moves an object by the given
// amounts over "time" seconds, then sends "oncomplete" to "oncompletetarget".
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Moves localPosition linearly by x, y and z over time, then sends oncomplete to oncompletetarget
/// or to itself; unlike iTween, it ignores easetype, delay and every other key.
/// </summary>
public class iTween : MonoBehaviour
{
    Hashtable args;
    Vector3 start, amount;
    float time, elapsed;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveBy(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.args = args;
        tween.start = target.transform.localPosition;
        tween.amount = new Vector3(Value(args, "x"), Value(args, "y"), Value(args, "z"));
        tween.time = Value(args, "time");
    }

    static float Value(Hashtable args, string key) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0; }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = time <= 0 ? 1 : Mathf.Clamp01(elapsed / time);
        transform.localPosition = start + amount * t;
        if (t < 1) return;
        Destroy(this);
        if (args.ContainsKey("oncomplete"))
            ((GameObject)(args["oncompletetarget"] ?? gameObject)).SendMessage((string)args["oncomplete"]);
    }
}
