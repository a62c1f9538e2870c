/*
 * Holds a single static SpawnPoolsDict that serves as the shared registry of spawn pools, next to
 * two internal GameObject helpers.
 */
using UnityEngine;


// Pre-generate something to reduce generation

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
    }

    public static class PoolManagerUtils
    {
        internal static void SetActive(GameObject obj, bool state) { }
        internal static bool activeInHierarchy(GameObject obj) { return false; }
    }

}
