// Stand-in for the JsonFx.Json library: reading and writing JSON, handed on to Newtonsoft.Json.
using System;
using Newtonsoft.Json;

namespace JsonFx.Json
{
    public static class JsonReader
    {
        public static T Deserialize<T>(string json)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch (JsonReaderException e)
            {
                throw new JsonDeserializationException(e.Message, e, e.LineNumber, e.LinePosition);
            }
            catch (JsonSerializationException e)
            {
                throw new JsonDeserializationException(e.Message, e, e.LineNumber, e.LinePosition);
            }
        }
    }

    public static class JsonWriter
    {
        public static string Serialize(object value) { return JsonConvert.SerializeObject(value); }
    }

    public class JsonDeserializationException : Exception
    {
        private readonly int line, column;

        public JsonDeserializationException(string message, Exception inner, int line, int column) : base(message, inner)
        {
            this.line = line;
            this.column = column;
        }

        /// <summary>
        /// Ignores source and returns the position Newtonsoft.Json reported, unlike JsonFx, which
        /// counts line and column in source.
        /// </summary>
        public void GetLineAndColumn(string source, out int line, out int col)
        {
            line = this.line;
            col = column;
        }
    }
}
