using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Assets.DravonexFramework.Scripts.Core
{
    /// <summary>
    /// Plain JSON without types. Deserialize gives Dictionary&lt;string, object&gt; for an object,
    /// List&lt;object&gt; for an array, string, long for a whole number, double for any other
    /// number, bool or null; text that is not valid JSON gives null. Serialize writes
    /// dictionaries, lists, strings, numbers and bools; anything else is written as its string.
    /// </summary>
    public static class MiniJSON
    {
        public static object Deserialize(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }

            var parser = new Parser(json);
            try
            {
                object value = parser.ParseValue();
                parser.SkipWhitespace();
                return parser.AtEnd ? value : null;
            }
            catch (FormatException)
            {
                return null;
            }
        }

        public static string Serialize(object obj)
        {
            var builder = new StringBuilder();
            serializeValue(obj, builder);
            return builder.ToString();
        }

        private static void serializeValue(object value, StringBuilder builder)
        {
            if (value == null)
            {
                builder.Append("null");
            }
            else if (value is string)
            {
                serializeString((string)value, builder);
            }
            else if (value is bool)
            {
                builder.Append((bool)value ? "true" : "false");
            }
            else if (value is char)
            {
                serializeString(value.ToString(), builder);
            }
            else if (value is IDictionary)
            {
                var dictionary = (IDictionary)value;
                builder.Append('{');
                bool first = true;
                foreach (DictionaryEntry entry in dictionary)
                {
                    if (!first)
                    {
                        builder.Append(',');
                    }
                    serializeString(entry.Key.ToString(), builder);
                    builder.Append(':');
                    serializeValue(entry.Value, builder);
                    first = false;
                }
                builder.Append('}');
            }
            else if (value is IEnumerable)
            {
                builder.Append('[');
                bool first = true;
                foreach (object item in (IEnumerable)value)
                {
                    if (!first)
                    {
                        builder.Append(',');
                    }
                    serializeValue(item, builder);
                    first = false;
                }
                builder.Append(']');
            }
            else if (value is float)
            {
                builder.Append(((float)value).ToString("R", CultureInfo.InvariantCulture));
            }
            else if (value is double)
            {
                builder.Append(((double)value).ToString("R", CultureInfo.InvariantCulture));
            }
            else if (value is int || value is uint || value is long || value is ulong
                     || value is short || value is ushort || value is byte || value is sbyte || value is decimal)
            {
                builder.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            else
            {
                serializeString(value.ToString(), builder);
            }
        }

        private static void serializeString(string str, StringBuilder builder)
        {
            builder.Append('"');
            foreach (char c in str)
            {
                switch (c)
                {
                    case '"': builder.Append("\\\""); break;
                    case '\\': builder.Append("\\\\"); break;
                    case '\b': builder.Append("\\b"); break;
                    case '\f': builder.Append("\\f"); break;
                    case '\n': builder.Append("\\n"); break;
                    case '\r': builder.Append("\\r"); break;
                    case '\t': builder.Append("\\t"); break;
                    default:
                        if (c < ' ')
                        {
                            builder.Append("\\u").Append(((int)c).ToString("x4"));
                        }
                        else
                        {
                            builder.Append(c);
                        }
                        break;
                }
            }
            builder.Append('"');
        }

        private class Parser
        {
            private readonly string json;
            private int index;

            public Parser(string json)
            {
                this.json = json;
            }

            public bool AtEnd
            {
                get { return index >= json.Length; }
            }

            public void SkipWhitespace()
            {
                while (!AtEnd && char.IsWhiteSpace(json[index]))
                {
                    index++;
                }
            }

            public object ParseValue()
            {
                SkipWhitespace();
                if (AtEnd)
                {
                    throw new FormatException("unexpected end");
                }

                char c = json[index];
                switch (c)
                {
                    case '{':
                        return parseObject();
                    case '[':
                        return parseArray();
                    case '"':
                        return parseString();
                    case 't':
                        expectWord("true");
                        return true;
                    case 'f':
                        expectWord("false");
                        return false;
                    case 'n':
                        expectWord("null");
                        return null;
                    default:
                        if (c == '-' || char.IsDigit(c))
                        {
                            return parseNumber();
                        }
                        throw new FormatException("unexpected character " + c);
                }
            }

            private Dictionary<string, object> parseObject()
            {
                var result = new Dictionary<string, object>();
                index++;
                SkipWhitespace();
                if (!AtEnd && json[index] == '}')
                {
                    index++;
                    return result;
                }

                while (true)
                {
                    SkipWhitespace();
                    if (AtEnd || json[index] != '"')
                    {
                        throw new FormatException("name expected");
                    }
                    string name = parseString();
                    SkipWhitespace();
                    expectChar(':');
                    result[name] = ParseValue();
                    SkipWhitespace();
                    if (!AtEnd && json[index] == ',')
                    {
                        index++;
                        continue;
                    }
                    expectChar('}');
                    return result;
                }
            }

            private List<object> parseArray()
            {
                var result = new List<object>();
                index++;
                SkipWhitespace();
                if (!AtEnd && json[index] == ']')
                {
                    index++;
                    return result;
                }

                while (true)
                {
                    result.Add(ParseValue());
                    SkipWhitespace();
                    if (!AtEnd && json[index] == ',')
                    {
                        index++;
                        continue;
                    }
                    expectChar(']');
                    return result;
                }
            }

            private string parseString()
            {
                var builder = new StringBuilder();
                index++;
                while (true)
                {
                    if (AtEnd)
                    {
                        throw new FormatException("unterminated string");
                    }

                    char c = json[index++];
                    if (c == '"')
                    {
                        return builder.ToString();
                    }
                    if (c != '\\')
                    {
                        builder.Append(c);
                        continue;
                    }

                    if (AtEnd)
                    {
                        throw new FormatException("unterminated string");
                    }
                    char escaped = json[index++];
                    switch (escaped)
                    {
                        case '"': builder.Append('"'); break;
                        case '\\': builder.Append('\\'); break;
                        case '/': builder.Append('/'); break;
                        case 'b': builder.Append('\b'); break;
                        case 'f': builder.Append('\f'); break;
                        case 'n': builder.Append('\n'); break;
                        case 'r': builder.Append('\r'); break;
                        case 't': builder.Append('\t'); break;
                        case 'u':
                            if (index + 4 > json.Length)
                            {
                                throw new FormatException("bad unicode escape");
                            }
                            int code;
                            if (!int.TryParse(json.Substring(index, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out code))
                            {
                                throw new FormatException("bad unicode escape");
                            }
                            builder.Append((char)code);
                            index += 4;
                            break;
                        default:
                            throw new FormatException("bad escape");
                    }
                }
            }

            private object parseNumber()
            {
                int start = index;
                bool isWhole = true;
                while (!AtEnd && "+-0123456789.eE".IndexOf(json[index]) >= 0)
                {
                    if (".eE".IndexOf(json[index]) >= 0)
                    {
                        isWhole = false;
                    }
                    index++;
                }

                string number = json.Substring(start, index - start);
                long whole;
                if (isWhole && long.TryParse(number, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out whole))
                {
                    return whole;
                }

                double real;
                if (double.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out real))
                {
                    return real;
                }
                throw new FormatException("bad number " + number);
            }

            private void expectWord(string word)
            {
                if (string.CompareOrdinal(json, index, word, 0, word.Length) != 0)
                {
                    throw new FormatException(word + " expected");
                }
                index += word.Length;
            }

            private void expectChar(char c)
            {
                SkipWhitespace();
                if (AtEnd || json[index] != c)
                {
                    throw new FormatException(c + " expected");
                }
                index++;
            }
        }
    }
}
