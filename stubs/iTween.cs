// Stand-in for the iTween animation library: Hash builds its table from name/value pairs, and
// MoveTo puts the object at the table's x, y and z at once instead of over time.
using System.Collections;
using UnityEngine;

public static class iTween
{
    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Vector3 p = target.transform.position;
        target.transform.position = new Vector3(
            args.ContainsKey("x") ? (float)args["x"] : p.x,
            args.ContainsKey("y") ? (float)args["y"] : p.y,
            args.ContainsKey("z") ? (float)args["z"] : p.z);
    }
}
