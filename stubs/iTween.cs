// Working replacement of the iTween tween library (no registry serves it): only Hash and MoveTo,
// which the menu's page moves call. The ease type is read but not applied: moves are linear.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    /// <summary>Pairs keys and values: Hash("x", 0, "time", .5f).</summary>
    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    /// <summary>After "delay" seconds, moves the object to the given "x" (and "y", "z" where given)
    /// over "time" seconds, ending exactly there.</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        var tween = target.AddComponent<iTween>();
        tween.StartCoroutine(tween.Move(args));
    }

    static float Get(Hashtable args, string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

    IEnumerator Move(Hashtable args)
    {
        yield return new WaitForSeconds(Get(args, "delay", 0));
        Vector3 from = transform.position;
        Vector3 to = new Vector3(Get(args, "x", from.x), Get(args, "y", from.y), Get(args, "z", from.z));
        float time = Get(args, "time", 1);
        for (float t = Time.deltaTime; t < time; t += Time.deltaTime)
        {
            transform.position = Vector3.Lerp(from, to, t / time);
            yield return null;
        }
        transform.position = to;
    }
}
