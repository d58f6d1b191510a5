/*
 * Holds JSON arrays and objects as node trees that can be read by index or key. The trees can be
 * written back as compact text, indented text or binary, and text is parsed through a static entry
 * point. JSONArray keeps its children in a list and JSONClass keeps them in a dictionary keyed by
 * name. Both recurse into each child for every output form, so one call on the root prints or
 * serializes the whole tree. Reading a missing index or key returns a JSONLazyCreator bound to the
 * container instead of null. The one exception is JSONClass's integer indexer, which returns null.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SimpleJSON
{
    public class JSONArray : JSONNode, IEnumerable
    {
        /// <summary>
        /// The order of this list is the array's order in every output form and in Serialize.
        /// </summary>
        private List<JSONNode> m_List = new List<JSONNode>();

        public JSONArray() { }

        /// <summary>
        /// Reading out of range returns a JSONLazyCreator for this array rather than throwing.
        /// Writing out of range appends, so assigning index 5 on a 2-item array puts the value at
        /// index 2, not 5.
        /// </summary>
        public override JSONNode this[int aIndex]
        {
            get
            {
                if (aIndex < 0 || aIndex >= m_List.Count)
                    return new JSONLazyCreator(this);
                return m_List[aIndex];
            }
            set
            {
                if (aIndex < 0 || aIndex >= m_List.Count)
                    m_List.Add(value);
                else
                    m_List[aIndex] = value;
            }
        }

        /// <summary>
        /// Arrays have no keys: any string read returns a JSONLazyCreator for this array, and any
        /// string write appends the value and ignores the key.
        /// </summary>
        public override JSONNode this[string aKey] { get { return new JSONLazyCreator(this); } set { m_List.Add(value); } }

        public override int Count { get { return m_List.Count; } }

        /// <summary>
        /// The key is ignored, and the item always goes to the end.
        /// </summary>
        public override void Add(string aKey, JSONNode aItem)
        {
            m_List.Add(aItem);
        }

        public override JSONNode Remove(int aIndex)
        {
            // An out-of-range index returns null and leaves the list untouched.
            if (aIndex < 0 || aIndex >= m_List.Count)
                return null;
            JSONNode tmp = m_List[aIndex];
            m_List.RemoveAt(aIndex);
            return tmp;
        }

        public override JSONNode Remove(JSONNode aNode)
        {
            // Returns the given node whether or not it was in the list.
            m_List.Remove(aNode);
            return aNode;
        }

        public override IEnumerable<JSONNode> Children
        {
            get { foreach (JSONNode N in m_List) yield return N; }
        }
        public IEnumerator GetEnumerator() { foreach (JSONNode N in m_List) yield return N; }
        public override string ToString()
        {
            // Commas are placed by length. The opening "[ " is 2 characters, so Length exceeds 2
            // only after the first element is appended; children a and b give "[ a, b ]".
            string result = "[ ";
            foreach (JSONNode N in m_List)
            {
                if (result.Length > 2) result += ", ";
                result += N.ToString();
            }
            result += " ]";
            return result;
        }

        public override string ToString(string aPrefix)
        {
            string result = "[ ";
            foreach (JSONNode N in m_List)
            {
                // Each element starts on a new line indented three spaces past aPrefix. Nested
                // containers receive that longer prefix, so each level of depth adds three spaces.
                if (result.Length > 3) result += ", ";
                result += "\n" + aPrefix + "   ";
                result += N.ToString(aPrefix + "   ");
            }
            result += "\n" + aPrefix + "]";
            return result;
        }

        public override string ToJSON(int prefix)
        {
            // Indentation is (prefix + 1) * 2 spaces. At prefix 0 the elements and the closing
            // bracket sit 2 spaces in, and nested children, called with prefix 1, sit 4 spaces in.
            string s = new string(' ', (prefix + 1) * 2);
            string result = "[ ";
            foreach (JSONNode N in m_List)
            {
                if (result.Length > 3) result += ", ";
                result += "\n" + s;
                result += N.ToJSON(prefix + 1);

            }
            result += "\n" + s + "]";
            return result;
        }

        public override void Serialize(System.IO.BinaryWriter aWriter)
        {
            // Binary layout: tag byte 1 marks an array, followed by the element count as a 32-bit
            // int, then each element's own serialized form in order.
            aWriter.Write((byte)1);
            aWriter.Write(m_List.Count);
            for (int i = 0; i < m_List.Count; i++)
            {
                m_List[i].Serialize(aWriter);
            }
        }
    }

    public class JSONClass : JSONNode, IEnumerable
    {
        /// <summary>
        /// The dictionary's enumeration order decides the output order. It also decides which entry
        /// the integer indexer and Remove(int) address.
        /// </summary>
        private Dictionary<string, JSONNode> m_Dict = new Dictionary<string, JSONNode>();

        public JSONClass() { }

        public override JSONNode this[string aKey]
        {
            get
            {
                // A missing key returns a JSONLazyCreator carrying this object and the key, not
                // null. The setter inserts a new entry or replaces an existing one.
                if (m_Dict.ContainsKey(aKey))
                    return m_Dict[aKey];
                else
                    return new JSONLazyCreator(this, aKey);
            }
            set
            {
                if (m_Dict.ContainsKey(aKey))
                    m_Dict[aKey] = value;
                else
                    m_Dict.Add(aKey, value);
            }
        }

        public override JSONNode this[int aIndex]
        {
            get
            {
                // Unlike the string indexer, an out-of-range position returns null. ElementAt
                // walks the dictionary, so positional access costs time in proportion to the
                // index.
                if (aIndex < 0 || aIndex >= m_Dict.Count)
                    return null;
                return m_Dict.ElementAt(aIndex).Value;
            }
            set
            {
                // Out-of-range writes are ignored. In range, the value replaces the entry at that
                // enumeration position under its existing key.
                if (aIndex < 0 || aIndex >= m_Dict.Count)
                    return;
                string key = m_Dict.ElementAt(aIndex).Key;
                m_Dict[key] = value;
            }
        }

        public override int Count { get { return m_Dict.Count; } }

        public override void Add(string aKey, JSONNode aItem)
        {
            // A duplicate key overwrites the old entry. A null or empty key stores the item under
            // a fresh GUID string, so keyless adds never collide with each other.
            if (!string.IsNullOrEmpty(aKey))
            {
                if (m_Dict.ContainsKey(aKey))
                    m_Dict[aKey] = aItem;
                else
                    m_Dict.Add(aKey, aItem);
            }
            else
                m_Dict.Add(System.Guid.NewGuid().ToString(), aItem);
        }

        public override JSONNode Remove(string aKey)
        {
            if (!m_Dict.ContainsKey(aKey))
                return null;
            JSONNode tmp = m_Dict[aKey];
            m_Dict.Remove(aKey);
            return tmp;
        }

        public override JSONNode Remove(int aIndex)
        {
            if (aIndex < 0 || aIndex >= m_Dict.Count)
                return null;
            var item = m_Dict.ElementAt(aIndex);
            m_Dict.Remove(item.Key);
            return item.Value;
        }

        public override JSONNode Remove(JSONNode aNode)
        {
            try
            {
                // First throws when no entry holds this node (compared by ==), and the catch turns
                // that into a null return. Only the first matching entry is removed.
                var item = m_Dict.Where(k => k.Value == aNode).First();
                m_Dict.Remove(item.Key);
                return aNode;
            }
            catch
            {
                return null;
            }
        }

        public override IEnumerable<JSONNode> Children
        {
            get { foreach (KeyValuePair<string, JSONNode> N in m_Dict) yield return N.Value; }
        }
        /// <summary>
        /// Unlike Children, enumerating the object yields key/value pairs, not bare nodes.
        /// </summary>
        public IEnumerator GetEnumerator() { foreach (KeyValuePair<string, JSONNode> N in m_Dict) yield return N; }
        public override string ToString()
        {
            string result = "{";
            foreach (KeyValuePair<string, JSONNode> N in m_Dict)
            {
                // The opening "{" is 1 character, so the Length > 2 test is false only before the
                // first pair. Every later pair is preceded by ", ".
                if (result.Length > 2)
                    result += ", ";
                // Keys pass through Escape, and each value renders through its own ToString.
                result += "\"" + Escape(N.Key) + "\":" + N.Value.ToString();
            }
            result += "}";
            return result;
        }

        public override string ToString(string aPrefix)
        {
            string result = "{ ";
            foreach (KeyValuePair<string, JSONNode> N in m_Dict)
            {
                if (result.Length > 3) result += ", ";
                result += "\n" + aPrefix + "   ";
                result += "\"" + Escape(N.Key) + "\" : " + N.Value.ToString(aPrefix + "   ");
            }
            result += "\n" + aPrefix + "}";
            return result;
        }

        public override string ToJSON(int prefix)
        {
            string s = new string(' ', (prefix + 1) * 2);
            string result =  "{ ";
            foreach (KeyValuePair<string, JSONNode> N in m_Dict)
            {
                if (result.Length > 3) result += ", ";
                result += "\n" + s;
                // Keys pass through Escape. Values recurse with prefix + 1, so each nesting level
                // adds two spaces.
                result += string.Format("\"{0}\": {1}", Escape(N.Key)  , N.Value.ToJSON(prefix + 1));
            }
                
            result += "\n" + s + "}";
            return result;
        }

        public override void Serialize(System.IO.BinaryWriter aWriter)
        {
            // Tag byte 2 marks an object. After the count, each entry is written as its key string
            // followed by its value's serialized form.
            aWriter.Write((byte)2);
            aWriter.Write(m_Dict.Count);
            foreach (string K in m_Dict.Keys)
            {
                aWriter.Write(K);
                m_Dict[K].Serialize(aWriter);
            }
        }
    }

    public static class JSON
    {
        /// <summary>
        /// JobLoadVocab parses vocabulary text through this method.
        /// </summary>
        public static JSONNode Parse(string aJSON)
        {
            return JSONNode.Parse(aJSON);
        }
    }

    /// <summary>
    /// Base of every node. These members are the fallbacks for nodes without children: reads
    /// give null, writes are ignored and Count is 0. It also owns the text parser, string
    /// escaping and the conversions to and from string.
    /// </summary>
    public class JSONNode
    {
        public virtual JSONNode this[int aIndex] { get { return null; } set { } }
        public virtual JSONNode this[string aKey] { get { return null; } set { } }

        /// <summary>
        /// The text of a value node. Containers have no text of their own and return "".
        /// </summary>
        public virtual string Value { get { return ""; } set { } }
        public virtual int Count { get { return 0; } }
        public virtual void Add(string aKey, JSONNode aItem) { }
        public virtual JSONNode Remove(string aKey) { return null; }
        public virtual JSONNode Remove(int aIndex) { return null; }
        public virtual JSONNode Remove(JSONNode aNode) { return aNode; }
        public virtual IEnumerable<JSONNode> Children { get { yield break; } }
        public override string ToString() { return ""; }
        public virtual string ToString(string aPrefix) { return ToString(); }
        public virtual string ToJSON(int prefix) { return ToString(); }
        public virtual void Serialize(System.IO.BinaryWriter aWriter) { }

        /// <summary>
        /// A null node converts to a null string, and so does a JSONLazyCreator, which compares
        /// equal to null.
        /// </summary>
        public static implicit operator string(JSONNode d)
        {
            return (d == null) ? null : d.Value;
        }

        public static implicit operator JSONNode(string s)
        {
            return new JSONData(s);
        }

        /// <summary>
        /// A JSONLazyCreator equals null, so a missing index or key tests as null. Everything
        /// else compares by reference, including a node against a string.
        /// </summary>
        public static bool operator ==(JSONNode a, object b)
        {
            if (ReferenceEquals(b, null) && a is JSONLazyCreator)
                return true;
            if (ReferenceEquals(a, null) && b is JSONLazyCreator)
                return true;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(JSONNode a, object b) { return !(a == b); }
        public override bool Equals(object obj) { return this == obj; }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Escapes text for a JSON string literal. Control characters without a short form are
        /// written as \u00XX, and a null string gives "".
        /// </summary>
        public static string Escape(string aText)
        {
            if (aText == null)
                return "";
            System.Text.StringBuilder sb = new System.Text.StringBuilder(aText.Length + 8);
            foreach (char c in aText)
            {
                // Each character in the first string is written as a backslash plus the letter
                // at the same position in the second.
                int k = "\"\\\n\r\t\b\f".IndexOf(c);
                if (k >= 0)
                    sb.Append('\\').Append("\"\\nrtbf"[k]);
                else if (c < ' ')
                    sb.Append("\\u").Append(((int)c).ToString("x4"));
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Parses JSON text. Objects become JSONClass, arrays JSONArray, and every scalar
        /// (string, number, true, false, null) a JSONData holding its text. Malformed input,
        /// including text after the root value, throws a FormatException.
        /// </summary>
        public static JSONNode Parse(string aJSON)
        {
            if (aJSON == null)
                throw new System.ArgumentNullException("aJSON");
            int pos = 0;
            JSONNode result = ParseValue(aJSON, ref pos);
            if (SkipSpace(aJSON, ref pos) < aJSON.Length)
                throw Fail(pos, "unexpected text after the root value");
            return result;
        }

        private static System.FormatException Fail(int pos, string message)
        {
            return new System.FormatException("JSON parse error at " + pos + ": " + message);
        }

        /// <summary>
        /// Moves past whitespace (and a byte order mark) and returns the new position.
        /// </summary>
        private static int SkipSpace(string aJSON, ref int pos)
        {
            while (pos < aJSON.Length && " \t\n\r\uFEFF".IndexOf(aJSON[pos]) >= 0)
                pos++;
            return pos;
        }

        /// <summary>
        /// Skips whitespace, then consumes c if it is next and reports whether it was.
        /// </summary>
        private static bool Take(string aJSON, ref int pos, char c)
        {
            if (SkipSpace(aJSON, ref pos) >= aJSON.Length || aJSON[pos] != c)
                return false;
            pos++;
            return true;
        }

        private static JSONNode ParseValue(string aJSON, ref int pos)
        {
            if (SkipSpace(aJSON, ref pos) >= aJSON.Length)
                throw Fail(pos, "unexpected end of text");
            char c = aJSON[pos];
            if (c == '{' || c == '[')
            {
                // Both containers read "value, value, ..." up to their closing bracket. Object
                // keys are stored through the indexer, so a repeated key keeps its last value.
                bool isObject = c == '{';
                char close = isObject ? '}' : ']';
                JSONNode node = isObject ? (JSONNode)new JSONClass() : new JSONArray();
                pos++;
                if (Take(aJSON, ref pos, close))
                    return node;
                do
                {
                    if (!isObject)
                    {
                        node.Add(null, ParseValue(aJSON, ref pos));
                        continue;
                    }
                    if (SkipSpace(aJSON, ref pos) >= aJSON.Length || aJSON[pos] != '"')
                        throw Fail(pos, "expected a string key");
                    string key = ParseString(aJSON, ref pos);
                    if (!Take(aJSON, ref pos, ':'))
                        throw Fail(pos, "expected ':'");
                    node[key] = ParseValue(aJSON, ref pos);
                }
                while (Take(aJSON, ref pos, ','));
                if (!Take(aJSON, ref pos, close))
                    throw Fail(pos, "expected ',' or '" + close + "'");
                return node;
            }
            if (c == '"')
                return new JSONData(ParseString(aJSON, ref pos));
            foreach (string word in new string[] { "true", "false", "null" })
            {
                if (string.CompareOrdinal(aJSON, pos, word, 0, word.Length) == 0)
                {
                    pos += word.Length;
                    return new JSONData(word);
                }
            }
            if (c == '-' || (c >= '0' && c <= '9'))
                return new JSONData(ParseNumber(aJSON, ref pos));
            throw Fail(pos, "unexpected character '" + c + "'");
        }

        /// <summary>
        /// Reads a quoted string from its opening quote and returns it unescaped. Raw control
        /// characters inside the quotes are kept as they are.
        /// </summary>
        private static string ParseString(string aJSON, ref int pos)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            pos++;
            while (pos < aJSON.Length)
            {
                char c = aJSON[pos++];
                if (c == '"')
                    return sb.ToString();
                if (c != '\\')
                {
                    sb.Append(c);
                    continue;
                }
                if (pos >= aJSON.Length)
                    break;
                char e = aJSON[pos++];
                int k = "\"\\/bfnrt".IndexOf(e);
                int code = 0;
                if (k >= 0)
                    sb.Append("\"\\/\b\f\n\r\t"[k]);
                else if (e == 'u' && pos + 4 <= aJSON.Length && int.TryParse(aJSON.Substring(pos, 4),
                    System.Globalization.NumberStyles.AllowHexSpecifier, null, out code))
                {
                    sb.Append((char)code);
                    pos += 4;
                }
                else
                    throw Fail(pos - 1, "bad escape '\\" + e + "'");
            }
            throw Fail(pos, "unterminated string");
        }

        /// <summary>
        /// Checks the JSON number grammar (sign, digits, fraction, exponent) and returns the
        /// number's text unchanged.
        /// </summary>
        private static string ParseNumber(string aJSON, ref int pos)
        {
            int start = pos;
            if (aJSON[pos] == '-')
                pos++;
            bool ok = SkipDigits(aJSON, ref pos);
            if (ok && pos < aJSON.Length && aJSON[pos] == '.')
            {
                pos++;
                ok = SkipDigits(aJSON, ref pos);
            }
            if (ok && pos < aJSON.Length && (aJSON[pos] == 'e' || aJSON[pos] == 'E'))
            {
                pos++;
                if (pos < aJSON.Length && (aJSON[pos] == '+' || aJSON[pos] == '-'))
                    pos++;
                ok = SkipDigits(aJSON, ref pos);
            }
            if (!ok)
                throw Fail(pos, "expected a digit");
            return aJSON.Substring(start, pos - start);
        }

        private static bool SkipDigits(string aJSON, ref int pos)
        {
            int start = pos;
            while (pos < aJSON.Length && aJSON[pos] >= '0' && aJSON[pos] <= '9')
                pos++;
            return pos > start;
        }
    }

    /// <summary>
    /// A single value. Strings, numbers, true, false and null are all kept as text and are all
    /// written back as quoted strings.
    /// </summary>
    public class JSONData : JSONNode
    {
        private string m_Data;

        public JSONData(string aData) { m_Data = aData; }

        public override string Value { get { return m_Data; } set { m_Data = value; } }
        public override string ToString() { return "\"" + Escape(m_Data) + "\""; }
        public override string ToString(string aPrefix) { return ToString(); }
        public override string ToJSON(int prefix) { return ToString(); }

        public override void Serialize(System.IO.BinaryWriter aWriter)
        {
            // Tag byte 3 marks a value, followed by its text as a length-prefixed string.
            aWriter.Write((byte)3);
            aWriter.Write(m_Data ?? "");
        }
    }

    /// <summary>
    /// Stands in for a missing index or key. Reads through it give further lazy creators; it
    /// equals null and converts to a null string. The first write through it creates a
    /// container in its parent (an array for an index write, an object for a key write), and
    /// later writes through it go to that same container.
    /// </summary>
    public class JSONLazyCreator : JSONNode
    {
        private JSONNode m_Node;
        private string m_Key;
        private JSONNode m_Created;

        public JSONLazyCreator(JSONNode aNode) { m_Node = aNode; }

        public JSONLazyCreator(JSONNode aNode, string aKey) { m_Node = aNode; m_Key = aKey; }

        private void Set(JSONNode aVal)
        {
            // Without a key the value is appended to the parent, as for an array.
            if (m_Key == null)
                m_Node.Add(null, aVal);
            else
                m_Node[m_Key] = aVal;
        }

        private JSONNode Container(bool aArray)
        {
            if (m_Created == null)
            {
                m_Created = aArray ? (JSONNode)new JSONArray() : new JSONClass();
                Set(m_Created);
            }
            return m_Created;
        }

        public override JSONNode this[int aIndex]
        {
            get { return new JSONLazyCreator(this); }
            set { Container(true)[aIndex] = value; }
        }

        public override JSONNode this[string aKey]
        {
            get { return new JSONLazyCreator(this, aKey); }
            set { Container(false)[aKey] = value; }
        }

        /// <summary>
        /// A null key makes the new container an array, any other key an object.
        /// </summary>
        public override void Add(string aKey, JSONNode aItem) { Container(aKey == null).Add(aKey, aItem); }

        /// <summary>
        /// Setting Value stores a JSONData with that text in the parent.
        /// </summary>
        public override string Value { get { return ""; } set { Set(new JSONData(value)); } }
        public override string ToString() { return ""; }
        public override string ToString(string aPrefix) { return ""; }
        public override string ToJSON(int prefix) { return ""; }
    }
}
