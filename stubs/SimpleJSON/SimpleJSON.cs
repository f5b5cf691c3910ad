// Stand-in for SimpleJSON's nodes (JSONNode, JSONClass, JSONData, JSONLazyCreator): lets the game's scripts run here without the plug-in.
// JSONArray is the project's own file (src/SimpleJSON/JSONArray.cs), built on these. Parsing and writing JSON are done for real.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace SimpleJSON
{
    /// <summary>
    /// Models JSON as a tree of nodes. JSONClass holds keyed children in the order they were added,
    /// JSONData holds one string or bare literal, and JSONLazyCreator stands in for a missing key
    /// until a write through it attaches a new child to its parent. Parse reads the text by moving
    /// one shared index through it, recursing once per value and throwing FormatException on
    /// malformed input. ToString and Serialize write the tree back out.
    /// </summary>
    public enum JSONBinaryTag { Array = 1, Class = 2, Value = 3 }

    /// <summary>A JSON value. A missing key reads as a JSONLazyCreator, which equals null and reads as 0 or "".</summary>
    public class JSONNode
    {
        public virtual JSONNode this[int aIndex] { get { return null; } set { } }
        public virtual JSONNode this[string aKey] { get { return null; } set { } }
        public virtual string Value { get { return ""; } set { } }
        public virtual int Count { get { return 0; } }
        public virtual void Add(string aKey, JSONNode aItem) { }
        public virtual void Add(JSONNode aItem) { Add("", aItem); }
        public virtual JSONNode Remove(string aKey) { return null; }
        public virtual JSONNode Remove(int aIndex) { return null; }
        public virtual JSONNode Remove(JSONNode aNode) { return aNode; }
        public virtual IEnumerable<JSONNode> Childs { get { yield break; } }
        public virtual string ToString(string aPrefix) { return ToString(); }
        public virtual void Serialize(BinaryWriter aWriter) { }

        /// <summary>Stores a number or true/false, written without quotes.</summary>
        protected virtual void SetLiteral(string literal) { Value = literal; }

        public virtual int AsInt
        {
            get { double d; return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? (int)d : 0; }
            set { SetLiteral(value.ToString(CultureInfo.InvariantCulture)); }
        }
        public virtual bool AsBool
        {
            // In this stub "0" also reads as false; SimpleJSON's own AsBool treats any non-empty
            // text other than true/false as true.
            get { bool b; return bool.TryParse(Value, out b) ? b : !string.IsNullOrEmpty(Value) && Value != "0"; }
            set { SetLiteral(value ? "true" : "false"); }
        }

        public static implicit operator JSONNode(string s) { return new JSONData(s); }
        public static implicit operator string(JSONNode d) { return ReferenceEquals(d, null) ? null : d.Value; }
        public static bool operator ==(JSONNode a, object b)
        {
            if (ReferenceEquals(b, null) && a is JSONLazyCreator) return true;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(JSONNode a, object b) { return !(a == b); }
        public override bool Equals(object obj) { return this == obj; }
        public override int GetHashCode() { return base.GetHashCode(); }

        internal static string Quote(string s)
        {
            var sb = new StringBuilder("\"");
            foreach (var c in s ?? "")
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    default:
                        if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
                        else sb.Append(c);
                        break;
                }
            }
            return sb.Append('"').ToString();
        }

        /// <summary>A new empty array: the project's JSONArray.</summary>
        internal static JSONNode NewArray() { return new JSONArray(); }

        /// <summary>Parses JSON text; throws FormatException on malformed input.</summary>
        public static JSONNode Parse(string aJSON)
        {
            int i = 0;
            var node = ParseValue(aJSON, ref i);
            SkipSpace(aJSON, ref i);
            if (i != aJSON.Length) throw new FormatException("JSON: unexpected text at " + i);
            return node;
        }

        static void SkipSpace(string s, ref int i) { while (i < s.Length && char.IsWhiteSpace(s[i])) i++; }

        static JSONNode ParseValue(string s, ref int i)
        {
            SkipSpace(s, ref i);
            if (i >= s.Length) throw new FormatException("JSON: unexpected end");
            char c = s[i];
            if (c == '{')
            {
                var obj = new JSONClass();
                i++;
                SkipSpace(s, ref i);
                if (i < s.Length && s[i] == '}') { i++; return obj; }
                while (true)
                {
                    SkipSpace(s, ref i);
                    if (i >= s.Length || s[i] != '"') throw new FormatException("JSON: key expected at " + i);
                    string key = ParseString(s, ref i);
                    SkipSpace(s, ref i);
                    Expect(s, ref i, ':');
                    obj[key] = ParseValue(s, ref i);
                    SkipSpace(s, ref i);
                    if (i < s.Length && s[i] == ',') { i++; continue; }
                    Expect(s, ref i, '}');
                    return obj;
                }
            }
            if (c == '[')
            {
                var arr = NewArray();
                i++;
                SkipSpace(s, ref i);
                if (i < s.Length && s[i] == ']') { i++; return arr; }
                while (true)
                {
                    arr.Add(ParseValue(s, ref i));
                    SkipSpace(s, ref i);
                    if (i < s.Length && s[i] == ',') { i++; continue; }
                    Expect(s, ref i, ']');
                    return arr;
                }
            }
            if (c == '"') return new JSONData(ParseString(s, ref i));
            int start = i;
            while (i < s.Length && ",]} \t\r\n".IndexOf(s[i]) < 0) i++;
            string token = s.Substring(start, i - start);
            double number;
            if (token == "true" || token == "false" || token == "null" ||
                double.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                return JSONData.Literal(token);
            // In this stub an unquoted token that is not a number, true, false or null throws,
            // whereas SimpleJSON's parser keeps such a token as a plain string.
            throw new FormatException("JSON: bad value '" + token + "' at " + start);
        }

        static void Expect(string s, ref int i, char c)
        {
            if (i >= s.Length || s[i] != c) throw new FormatException("JSON: '" + c + "' expected at " + i);
            i++;
        }

        static string ParseString(string s, ref int i)
        {
            var sb = new StringBuilder();
            i++;
            while (i < s.Length && s[i] != '"')
            {
                char c = s[i++];
                if (c != '\\') { sb.Append(c); continue; }
                if (i >= s.Length) break;
                char e = s[i++];
                switch (e)
                {
                    case 'n': sb.Append('\n'); break;
                    case 'r': sb.Append('\r'); break;
                    case 't': sb.Append('\t'); break;
                    case 'b': sb.Append('\b'); break;
                    case 'f': sb.Append('\f'); break;
                    case 'u': sb.Append((char)int.Parse(s.Substring(i, 4), NumberStyles.HexNumber)); i += 4; break;
                    default: sb.Append(e); break;
                }
            }
            Expect(s, ref i, '"');
            return sb.ToString();
        }
    }

    /// <summary>A JSON object: keys in the order they were added.</summary>
    public class JSONClass : JSONNode
    {
        readonly OrderedDictionary<string, JSONNode> m_Dict = new OrderedDictionary<string, JSONNode>();

        public IEnumerable<string> Keys { get { return m_Dict.Keys; } }

        public override JSONNode this[string aKey]
        {
            // In this stub a null key gives a JSONLazyCreator; SimpleJSON's JSONClass looks the
            // key up in a Dictionary, which throws ArgumentNullException.
            get { JSONNode n; return aKey != null && m_Dict.TryGetValue(aKey, out n) ? n : new JSONLazyCreator(this, aKey); }
            set { m_Dict[aKey] = value; }
        }
        public override JSONNode this[int aIndex]
        {
            get { return aIndex >= 0 && aIndex < m_Dict.Count ? m_Dict.GetAt(aIndex).Value : null; }
            set { if (aIndex >= 0 && aIndex < m_Dict.Count) m_Dict.SetAt(aIndex, value); }
        }
        public override int Count { get { return m_Dict.Count; } }
        public override void Add(string aKey, JSONNode aItem)
        {
            m_Dict[string.IsNullOrEmpty(aKey) ? Guid.NewGuid().ToString() : aKey] = aItem;
        }
        public override JSONNode Remove(string aKey)
        {
            JSONNode n;
            if (aKey == null || !m_Dict.TryGetValue(aKey, out n)) return null;
            m_Dict.Remove(aKey);
            return n;
        }
        public override JSONNode Remove(int aIndex)
        {
            if (aIndex < 0 || aIndex >= m_Dict.Count) return null;
            var n = m_Dict.GetAt(aIndex).Value;
            m_Dict.RemoveAt(aIndex);
            return n;
        }
        public override JSONNode Remove(JSONNode aNode)
        {
            var key = m_Dict.FirstOrDefault(p => ReferenceEquals(p.Value, aNode)).Key;
            if (key != null) m_Dict.Remove(key);
            return aNode;
        }
        public override IEnumerable<JSONNode> Childs { get { return m_Dict.Values.ToList(); } }

        public override string ToString()
        {
            return "{" + string.Join(", ", m_Dict.Select(p => Quote(p.Key) + ":" + p.Value.ToString())) + "}";
        }
        public override string ToString(string aPrefix)
        {
            var inner = aPrefix + "   ";
            return "{" + string.Join(",", m_Dict.Select(p => "\n" + inner + Quote(p.Key) + " : " + p.Value.ToString(inner))) + "\n" + aPrefix + "}";
        }
        public override void Serialize(BinaryWriter aWriter)
        {
            aWriter.Write((byte)JSONBinaryTag.Class);
            aWriter.Write(m_Dict.Count);
            foreach (var p in m_Dict)
            {
                aWriter.Write(p.Key);
                p.Value.Serialize(aWriter);
            }
        }
    }

    /// <summary>A string, number or true/false/null; numbers and literals are written unquoted.</summary>
    public class JSONData : JSONNode
    {
        string m_Data;
        bool literal;

        public JSONData(string aData) { m_Data = aData ?? ""; }
        public JSONData(int aData) { AsInt = aData; }
        public JSONData(bool aData) { AsBool = aData; }
        internal static JSONData Literal(string token) { var d = new JSONData(token); d.literal = true; return d; }

        public override string Value { get { return m_Data; } set { m_Data = value ?? ""; literal = false; } }
        protected override void SetLiteral(string value) { m_Data = value; literal = true; }
        /// <summary>
        /// In this stub, numbers and true/false that were set through AsInt or AsBool, or parsed as
        /// bare tokens, are written unquoted; SimpleJSON's JSONData always writes its text in
        /// quotes.
        /// </summary>
        public override string ToString() { return literal ? m_Data : Quote(m_Data); }
        public override string ToString(string aPrefix) { return ToString(); }
        public override void Serialize(BinaryWriter aWriter)
        {
            aWriter.Write((byte)JSONBinaryTag.Value);
            aWriter.Write(m_Data);
        }
    }

    /// <summary>What a missing key or index reads as: equals null, reads as "" or 0, and writing a value through it
    /// adds that value to its parent.</summary>
    public class JSONLazyCreator : JSONNode
    {
        JSONNode m_Node;
        readonly string m_Key;

        public JSONLazyCreator(JSONNode aNode) { m_Node = aNode; }
        public JSONLazyCreator(JSONNode aNode, string aKey) { m_Node = aNode; m_Key = aKey; }

        void Set(JSONNode value)
        {
            if (ReferenceEquals(m_Node, null)) return;
            if (m_Key == null) m_Node.Add(value); else m_Node.Add(m_Key, value);
            m_Node = null;
        }

        public override JSONNode this[string aKey]
        {
            get { return new JSONLazyCreator(this, aKey); }
            set { var c = new JSONClass(); c.Add(aKey, value); Set(c); }
        }
        public override JSONNode this[int aIndex]
        {
            get { return new JSONLazyCreator(this); }
            set { var a = NewArray(); a.Add(value); Set(a); }
        }
        public override void Add(string aKey, JSONNode aItem)
        {
            JSONNode container = string.IsNullOrEmpty(aKey) ? NewArray() : new JSONClass();
            container.Add(aKey, aItem);
            Set(container);
        }
        public override string Value { get { return ""; } set { Set(new JSONData(value)); } }
        protected override void SetLiteral(string value) { Set(JSONData.Literal(value)); }
        public override string ToString() { return ""; }
    }
}
