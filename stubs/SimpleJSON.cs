// Stand-in for the SimpleJSON library: JSON.Parse and JSONNode, handing the parsing to
// System.Text.Json.
using System.Text.Json;

namespace SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string json) => new JSONNode(JsonDocument.Parse(json).RootElement);
    }

    /// <summary>A missing key or index gives an empty node, whose Count is 0 and whose string is null.</summary>
    public class JSONNode
    {
        readonly JsonElement element;

        internal JSONNode(JsonElement element) { this.element = element; }

        public JSONNode this[string key] =>
            element.ValueKind == JsonValueKind.Object && element.TryGetProperty(key, out JsonElement value) ? new JSONNode(value) : new JSONNode(default);

        public JSONNode this[int index] =>
            index >= 0 && index < Count ? new JSONNode(element[index]) : new JSONNode(default);

        /// <summary>An array's length; 0 for anything else.</summary>
        public int Count => element.ValueKind == JsonValueKind.Array ? element.GetArrayLength() : 0;

        /// <summary>A string's value, or a number as written.</summary>
        public static implicit operator string(JSONNode node) =>
            node.element.ValueKind == JsonValueKind.String ? node.element.GetString() : node.element.ValueKind == JsonValueKind.Number ? node.element.GetRawText() : null;
    }
}
