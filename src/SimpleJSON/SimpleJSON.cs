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
                // Keys are written here as they are, without Escape. Values recurse with prefix +
                // 1, so each nesting level adds two spaces.
                result += string.Format("\"{0}\": {1}", N.Key  , N.Value.ToJSON(prefix + 1));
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
}
