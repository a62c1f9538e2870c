using System.Collections.Generic;
using JsonFx.Json;

namespace PriveLio
{
    public static class WWWPriveLio
    {
        // the parameters as JSON, escaped for a URL
        public static string GetParametar(Dictionary<string, string> dict)
        {
            return System.Uri.EscapeDataString(JsonWriter.Serialize(dict));
        }
    } // class
} // namespace PriveLio
