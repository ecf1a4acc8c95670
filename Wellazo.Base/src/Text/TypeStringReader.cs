/*
 * Reads typed values and words in sequence from a string, keeping a cursor, Current, into Content;
 * each successful read moves it past what it consumed. Typed reads go through Read<T>, which tries
 * a matcher from a static type-to-matcher registry, then enum text, then plain strings. ReadType
 * sends a Type known only at run time down the same path. The registry is shared by every reader
 * instance. Content comes from the content constructor or from Reset, which also rewinds Current
 * to 0.
 */
namespace Wellazo.Text
{
    using Wellazo.IO;
    using Wellazo.Numberics;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Reflection;
    using Wellazo.Attributes;

    public class TypeStringReader : ITypeReader<string>
    {
        public TypeReadResult<string> ReadSkip(int len)
        {
            return null;
        }
        /// <summary>
        /// Returns the text from Current up to the next occurrence of to and moves Current past it,
        /// so the delimiter is consumed but not returned; Content "a,b" at 0 with "," gives "a" and
        /// Current 2. When to is absent, toend chooses between taking the rest of Content and
        /// failing without moving.
        /// </summary>
        public TypeReadResult<string> ReadTo(string to, bool toend = true)
        {
            if (Current >= Content.Length)
            {
                return new TypeReadResult<string> { ReadAny = false };
            }
            var idx = Content.IndexOf(to, Current, StringComparision);
            if (idx < 0 && !toend)
            {
                return new TypeReadResult<string> { ReadAny = false };
            }
            var result = new TypeReadResult<string> { ReadAny = true };
            result.Value = idx < 0 ? Content.Substring(Current) : Content.Substring(Current, idx - Current);
            Current = idx < 0 ? Content.Length : idx + to.Length;
            return result;
        }
        /// <summary>
        /// A step back larger than Current is ignored, not clamped to 0.
        /// </summary>
        public void Back(int len)
        {
            if (Current >= len)
            {
                Current -= len;
            }
        }
        public string Content { get; private set; }
        public int Current { get; private set; }
        public TypeStringReader(string content, StringComparison comparison = StringComparison.CurrentCulture) : this(comparison)
        {
            Content = content;
        }

        public bool StartWith(string s)
        {
            return this.Content.Substring(Current).StartsWith(s);
        }

        /// <summary>
        /// Skips repeated split strings, then reads one word. A word that opens with begin runs up
        /// to end, with escapes checked first so an escaped end does not close it, and the
        /// unescaped text is returned; if end never comes, the read fails and Current stays after
        /// the skipped separators. Any other word runs to the next split, which is left for the
        /// next call to skip. `a "b c" d` with split " " yields a, b c and d.
        /// </summary>
        public TypeReadResult<string> ReadWord(string split, string begin = "\"", string end = "\"", params KeyValuePair<string, string>[] escapes)
        {
            if (Content == null || Current >= Content.Length)
            {
                return new TypeReadResult<string> { ReadAny = false, Value = null };
            }
            ReadSkipStrings(split);
            if (Current >= Content.Length)
            {
                return new TypeReadResult<string> { ReadAny = false, Value = null };
            }
            int cur = Current;
            if (StartWith(begin))
            {

                var sb = new StringBuilder();
                var i = cur + begin.Length;

                while (i < Content.Length)
                {
                    bool escaped = false;
                    foreach (var kv in escapes)
                    {
                        if (Content.Substring(i).StartsWith(kv.Key))
                        {
                            sb.Append(kv.Value);
                            i += kv.Key.Length;
                            escaped = true;
                            break;
                        }
                    }
                    if (escaped)
                    {
                        continue;
                    }
                    if (Content.Substring(i).StartsWith(end))
                    {
                        Current = i + end.Length;
                        return new TypeReadResult<string>() { Value = sb.ToString(), ReadAny = true };
                    }
                    sb.Append(Content[i++]);
                }

                return new TypeReadResult<string> { ReadAny = false };
            }
            else
            {
                var i = Content.Substring(cur).IndexOf(split);
                Current = i < 0 ? this.Content.Length: cur + i;
                return new TypeReadResult<string>() { Value = Content.Substring(cur, Current - cur), ReadAny = true };
            }
        }

        /// <summary>
        /// Calls ReadWord until one call fails, which ends the list. If no word was read, the
        /// result has ReadAny false and a null Value.
        /// </summary>
        public TypeReadResult<List<string>> ReadAllWords(string split, string begin = "\"", string end = "\"", params KeyValuePair<string, string>[] escapes)
        {
            var list = new List<string>();
            while (true)
            {
                var arr = ReadWord(split, begin, end, escapes);
                if (!arr.ReadAny)
                {
                    return new TypeReadResult<List<string>>
                        { Value = list.Count == 0 ? null : list, ReadAny = list.Count > 0 };
                }
                else
                {
                    list.Add(arr.Value);
                }
            }
        }
        /// <summary>
        /// Consumes consecutive copies of s from Current and returns them joined; s "--" on
        /// "-----x" consumes four characters and stops at the single dash.
        /// </summary>
        public TypeReadResult<string> ReadSkipStrings(string s)
        {
            int next = Current;
            while (this.Content.Substring(next).StartsWith(s))
            {
                next += s.Length;
            }
            var result = new TypeReadResult<string>();
            result.ReadAny = next > Current;
            result.Value = Content.Substring(Current, next - Current);
            Current = next;
            return result;
        }

        /// <summary>
        /// Consumes the leading run of characters found in chars, whitespace by default, and stops
        /// at the first character outside the set.
        /// </summary>
        public TypeReadResult<string> ReadSkipChars(string chars = "\r\n\t ")
        {
            var sb = new StringBuilder();
            for (int i = Current; i < Content.Length; i++)
            {
                if(chars.IndexOf(Content[i]) >= 0)
                    sb.Append(Content[i]);
                else
                    break;
            }
            Current += sb.Length;
            return new TypeReadResult<string> {ReadAny = sb.Length > 0 , Value = sb.ToString() };
        }

        public StringComparison StringComparision { get; private set; }

        public TypeStringReader(StringComparison comparison = StringComparison.CurrentCulture)
        {
            this.StringComparision = comparison;
        }

        public void Reset(string content)
        {
            Content = content;
            Current = 0;
        }
        /// <summary>
        /// Returns null, not a failed result, when Content is null or fully consumed;
        /// ReadCollection treats that as the end. Types with no matcher that are neither enum nor
        /// string fail without moving. On the other paths Current advances by the length the chosen
        /// path reports.
        /// </summary>
        public TypeReadResult<T> Read<T>()
        {
            if (Content == null || Current >= Content.Length)
            {
                return null;
            }
            var str = Content.Substring(Current);
            int l = 0;
            TypeReadResult<T> result;
            if(MatchTypes.ContainsKey(typeof(T)))
            {
                result = (MatchTypes[typeof(T)] as TypeStringMatch<T>).Match(str, out l);
            }else if(typeof(T).IsSubclassOf(typeof(Enum)))
            {
                Enum e;
                l = this.ReadEnum(str, typeof(T), out e);
                result = new TypeReadResult<T> { Value = (T)(object)e, ReadAny = l != 0 };
            } else if (typeof(T).Equals(typeof(string)))
            {
                // Strings have no matcher, so all remaining text is taken and l moves Current to
                // the end.
                var s = new TypeReadResult<string> { ReadAny = true, Value = str };
                result =(TypeReadResult<T>) (object) s;
                l = s.Value.Length;
            } 
            else
            {
                return new TypeReadResult<T> { ReadAny = false };
            }
            Current += l;
            return result;
        }

        public TypeReadResult ReadType(Type t)
        {
           
            // Reflection binds the public generic Read method to t.
            return GetType().GetMethod("Read", BindingFlags.Instance | BindingFlags.Public).MakeGenericMethod(t).Invoke(this, null) as TypeReadResult;
        }

        /// <summary>
        /// Takes all remaining text and moves Current to the end; returns null when nothing is
        /// left.
        /// </summary>
        public TypeReadResult<string> ReadAllString()
        {
            if(Content == null || Current >= Content.Length)
            {
                return null;
            }
            var res = new TypeReadResult<string> { ReadAny = true, Value = Content.Substring(Current)};
            Current += res.Value.Length;
            return res;
        }

        /// <summary>
        /// Lazily yields successive Read results, failed ones included. Without split, the first
        /// failed read ends the sequence. With split, each item must be followed by split: "1,2,3"
        /// with "," yields 1, 2 and 3, then stops when ReadSome returns null at the end.
        /// </summary>
        public IEnumerable<TypeReadResult<T>> ReadCollection<T>(string split = null)
        {
            TypeReadResult<T> val = null;

            while((val = this.Read<T>()) != null)
            {
                yield return val;
                if (!val.ReadAny && split == null)
                    break;
                if (split != null)
                {
                    var s = this.ReadSome(split);
                    if (s == null || !s.ReadAny)
                        break;
                }
            }
           
        }
        /// <summary>
        /// Consumes toread only when the text at Current starts with it. A mismatch returns ReadAny
        /// false with an empty Value, while end of text or a null argument returns null.
        /// </summary>
        public TypeReadResult<string> ReadSome(string toread)
        {
            if (Content == null || toread == null || Current >= Content.Length)
            {
                return null;
            }

            if (Content.Substring(Current).StartsWith(toread))
            {
                Current += toread.Length;
                return new TypeReadResult<string> { ReadAny = true, Value = toread };
            }
            return new TypeReadResult<string> { ReadAny = false , Value = "" };
        }

        /// <summary>
        /// Takes the first entry, in the dictionary's enumeration order, whose text prefixes s and
        /// returns that text's length. With no such entry it returns 0 and default(T).
        /// </summary>
        private int ReadEnum<T>(string s, IDictionary<T, string> names, out T e)
        {
            foreach (var kv in names)
            {
                if (s.StartsWith(kv.Value, this.StringComparision))
                {
                    e = kv.Key;
                    return kv.Value.Length;
                }
            }
            e = default(T);
            return 0;
        }

        /// <summary>
        /// Candidate texts are each value's EnumStringAttribute texts, or its name when it has
        /// none. They are tried longest first, so "AB" is tried before "A" and is not cut short. A
        /// plain enum takes the first match. A [Flags] enum runs repeated passes, giving each match
        /// to EnumHelper.SetFlag and shortening str, until a pass matches nothing. Returns the
        /// total number of characters consumed.
        /// </summary>
        private int ReadEnum(string str, Type t, out Enum e)
        {
            var values = Enum.GetValues(t).Cast<Enum>().SelectMany(
                v => AttributeHelper.Attributes<EnumStringAttribute>(v).DefaultIfEmpty(), (v, g) => new { v, g })
                .Select(a => new
                {
                    a.v,
                    o = new KeyValuePair<string, Enum>(a.g?.Text ?? a.v.ToString(), a.v),
                }).OrderByDescending(a => a.o.Key.Length).Select(a => a.o);
            bool isFlag = AttributeHelper.Attribute<FlagsAttribute>(t, false) != null;
            bool read = true;
            // Activator.CreateInstance gives the enum's zero value as the starting result.
            e = (Enum)Activator.CreateInstance(t);
            int size = 0;

            do
            {
                read = false;
                foreach (var o in values)
                {
                    if (str.StartsWith(o.Key, this.StringComparision))
                    {
                        EnumHelper.SetFlag(e, o.Value);                        
                        str = str.Substring(o.Key.Length);
                        size += o.Key.Length;
                        if (!isFlag)
                            break;
                        read = true;
                    }
                }
            } while (isFlag && read);
            return size;
        }

        private int ReadEnum<T>(string s, out T e) where T : Enum
        {
            var type = typeof(T);
            Enum t;
            int l = this.ReadEnum(s, type, out t);
            e = (T)(object) t;
            return l;
        }

        /// <summary>
        /// Uses the supplied name table when given, otherwise the attribute-based texts. Current
        /// moves by the consumed length, and ReadAny is true only when something was consumed.
        /// </summary>
        public TypeReadResult<T> ReadEnum<T>(IDictionary<T,string> names = null) where T : Enum
        {
            T e;
            var str = Content.Substring(Current);
            int l = names == null ? ReadEnum(str, out e) : ReadEnum(str, names, out e);
            Current += l;
            return new TypeReadResult<T>
            {
                ReadAny = l > 0,
                Value = e
            };
        }

        /// <summary>
        /// A later registration for the same Type replaces the earlier matcher for every reader.
        /// </summary>
        public void RegisterMatchType(TypeReaderMatch match)
        {
            if (MatchTypes.ContainsKey(match.Type))
            {
                MatchTypes[match.Type] = match;
                return;
            }
            MatchTypes.Add(match.Type, match);
        }
        /// <summary>
        /// Both integer patterns also match the empty string, which RegexStringTypeMatch treats as
        /// no read. The signed pattern accepts one leading + or -.
        /// </summary>
        public static readonly string IntRegexString = @"[\+\-]?\d*";

        static readonly string UnsignIntRegexString = @"\d*";

        public static readonly string FloatRegexString = NumberHelper.RegexString;

        /// <summary>
        /// Built-in matchers for int, uint and double; other types need RegisterMatchType or fall
        /// through to the enum and string paths.
        /// </summary>
        static IDictionary<Type, TypeReaderMatch> MatchTypes = new Dictionary<Type, TypeReaderMatch>
        {
            {
                typeof(int), new RegexStringTypeMatch<int>(IntRegexString, new OFunc<string,int, bool>(int.TryParse))
            },
            {
                typeof(uint), new RegexStringTypeMatch<uint>(UnsignIntRegexString, new OFunc<string, uint, bool>(uint.TryParse))
            },
            {
                typeof(double), new RegexStringTypeMatch<double>(FloatRegexString, new OFunc<string, double, bool>(double.TryParse))
            }
        };
    }
}
