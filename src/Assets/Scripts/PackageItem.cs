/*
 * Holds an item id, a world position and a quantity q together.
 */
using UnityEngine;

public class PackageItem
{
    public int id;
    public Vector3 pos;
    public int q;

    public PackageItem(int id, Vector3 pos, int q)
    {
        this.id = id;
        this.pos = pos;
        this.q = q;
    }
}
