// Stand-in for PathologicalGames' pool registry: the pools by name.
using System.Collections.Generic;

namespace PathologicalGames
{
    public class SpawnPoolsDict : Dictionary<string, UnityEngine.Component> { }
}
