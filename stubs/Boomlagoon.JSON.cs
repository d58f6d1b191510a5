// Stand-in for the Boomlagoon JSON library, written from the game's calls; parsing goes to System.Text.Json.
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Boomlagoon.JSON
{
    /// <summary>
    /// One element of a JSONArray. Obj is the element as a JSONObject, or null if it is not one.
    /// </summary>
    public class JSONValue
    {
        private readonly JsonNode node;

        internal JSONValue(JsonNode node) { this.node = node; }

        public JSONObject Obj { get { return node is JsonObject o ? new JSONObject(o) : null; } }
    }

    /// <summary>
    /// A JSON object. Lookups throw KeyNotFoundException when the key is missing.
    /// </summary>
    public class JSONObject
    {
        private readonly JsonObject obj;

        public JSONObject() { obj = new JsonObject(); }

        internal JSONObject(JsonObject obj) { this.obj = obj; }

        /// <summary>Throws JsonException on malformed text, FormatException if the root is not an object.</summary>
        public static JSONObject Parse(string text)
        {
            if (JsonNode.Parse(text) is JsonObject o)
                return new JSONObject(o);
            throw new System.FormatException("JSON text is not an object");
        }

        /// <summary>Sets the key to a string value, replacing any earlier value.</summary>
        public void Add(string key, string value) { obj[key] = value; }

        /// <summary>Strings come back unquoted, JSON null as null, anything else as its raw JSON text.</summary>
        public string GetString(string key)
        {
            JsonNode value = Get(key);
            if (value == null)
                return null;
            return value.GetValueKind() == JsonValueKind.String ? value.GetValue<string>() : value.ToJsonString();
        }

        public JSONObject GetObject(string key) { return new JSONObject(Get(key).AsObject()); }

        public JSONArray GetArray(string key) { return new JSONArray(Get(key).AsArray()); }

        private JsonNode Get(string key)
        {
            if (!obj.TryGetPropertyValue(key, out JsonNode value))
                throw new KeyNotFoundException("JSONObject has no key '" + key + "'");
            return value;
        }

        /// <summary>Compact JSON text.</summary>
        public override string ToString() { return obj.ToJsonString(); }
    }

    /// <summary>
    /// A JSON array whose elements are read by index as JSONValue.
    /// </summary>
    public class JSONArray
    {
        private readonly JsonArray arr;

        internal JSONArray(JsonArray arr) { this.arr = arr; }

        /// <summary>Null when the text is malformed or its root is not an array.</summary>
        public static JSONArray Parse(string text)
        {
            try
            {
                return JsonNode.Parse(text) is JsonArray a ? new JSONArray(a) : null;
            }
            catch (JsonException)
            {
                return null;
            }
        }

        public JSONValue this[int index] { get { return new JSONValue(arr[index]); } }
    }
}
