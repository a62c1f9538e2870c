/*
 * Bundles a ribbon type with level data as one value that can be passed along.
 */
using UnityEngine;

public struct RibonParam
{
    public RIBBON_TYPE type;
    public Data.Level level;

    public RibonParam(RIBBON_TYPE _type, Data.Level _level)
    {
        type = _type;
        level = _level;
    }
}
