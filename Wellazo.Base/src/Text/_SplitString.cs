/*
 * String utilities: splitting by fixed widths, by header/tail pairs, by key-value separators and
 * by quote-aware words. There is also wildcard matching over a chain of character states,
 * positional replacement, occurrence counting and inclusive range extraction. SplitString holds
 * one piece of a header/tail split and whether it lay inside a pair. String<T> stores text given
 * directly or taken from an enum value's description, and compares against both.
 * SplitCommandParamters builds on SplitWords, which uses the private ReadWord to find unescaped
 * closing delimiters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
namespace Wellazo.Text
{
    using Wellazo;
    using Wellazo.Attributes;
    using Wellazo.StateMachines;

    public class SplitString
    {
        public string String { get; set; }
        /// <summary>
        /// True for text found between a header and its tail, false for text outside any pair.
        /// </summary>
        public bool Match { get; set; } = true;
    }


    public class String<T> where T : struct, Enum
    {
        private string _value;

        /// <summary>
        /// Set only by the enum constructor. Instances built from text keep it null, so they never
        /// equal an enum value, even when the text matches its description.
        /// </summary>
        public T? EnumValue { get; private set; }

        public String(T v)
        {
            this._value = DescriptionAttribute.GetDescription(v);
            this.EnumValue = v;
        }

        public String(string v)
        {
            this._value = v;
        }

        public static implicit operator String<T>(string v)
        {
            return new String<T>(v);
        }

        public static implicit operator String<T>(T v)
        {
            return new String<T>(v);
        }

        public static implicit operator string(String<T> s)
        {
            return s.ToString();
        }

        public override string ToString()
        {
            return this._value.ToString();
        }

        public static String<T> FromEnum(T v)
        {
            return new String<T>(v);
        }

        public static String<T> FromString(string v)
        {
            return new String<T>(v);
        }

        public static bool operator ==(String<T> s, T e)
        {
            if (s.EnumValue != null)
            {
                return s.EnumValue.Value.Equals(e);
            }
            return false;
        }

        public static bool operator ==(String<T> s, string e)
        {
                return s._value == e;
        }

        public static bool operator !=(String<T> s, string e)
        {
            return s._value != e;
        }

        public static bool operator !=(String<T> s, T e)
        {
            return !(s == e);
        }
    }

    public static class StringHelper
    {
        /// <summary>
        /// Applies the replacements one after another, so later pairs act on earlier output;
        /// ("a","b") then ("b","c") turns "a" into "c".
        /// </summary>
        public static string Escape(this string source, params KeyValuePair<string, string>[] escapeStrings)
        {
            foreach(var kv in escapeStrings)
            {
                source = source.Replace(kv.Key, kv.Value);
            }
            return source;
        }

        public static string Escape(this string source, params (string,string)[] escapeStrings)
        {
            foreach(var kv in escapeStrings)
            {
                source = source.Replace(kv.Item1, kv.Item2);
            }
            return source;
        }

        public static TypeStringReader CreateTypeReader(this string str, StringComparison comparer = StringComparison.CurrentCulture)
        {
            return new TypeStringReader(str, comparer);
        }

        /// <summary>
        /// Strings shorter than len give an empty string; "abc".RemoveLast(5) is empty.
        /// </summary>
        public static string RemoveLast(this string str, int len = 1)
        {
            if(str.Length >= len)
            {
                return str.Substring(0, str.Length - len);
            }
            return string.Empty;
        }

        private static Func<T, string> DefaultExpression<T>()
        {
            return o => o.ToString();
        }

        /// <summary>
        /// Cuts consecutive fixed-width pieces and yields what remains as one more piece; "abcdef"
        /// with 2 and 3 gives "ab", "cde" and "f". Each length must fit in the remaining text, and
        /// pieces stop once the text is used up.
        /// </summary>
        public static IEnumerable<string> Split(this string str, params int[] lens)
        {
            int l = 0;
            foreach(var len in lens)
            {
                if (str.Length > l)
                {
                    yield return str.Substring(l, len);
                    l += len;
                }
                else
                    yield break;
            }
            if(str.Length > l)
            {
                yield return str.Substring(l);
            }
        }

        public static string ConcatString<T>(this IEnumerable<T> t, Func<T, string> tostring = null)
        {
            return string.Concat(t.Select(v => (tostring ?? DefaultExpression<T>())(v)));
        }

        /// <summary>
        /// Collapses each run of split into a single one, so "a,,,b" with ',' becomes "a,b".
        /// </summary>
        public static string TrimMultiChar(this string s, char split)
        {
            if(string.IsNullOrEmpty(s))
            {
                return s;
            }
            var sb = new StringBuilder();
            bool last = false;
            foreach(var c in s)
            {
                // The non-short-circuit & always evaluates the assignment, so last is updated for
                // every character. A character is dropped only when it and the one before it are
                // both split.
                if(!(last & (last = c == split)))
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Empty segments are dropped. A segment without keyValueSplitChar gets a null value, and
        /// for "a=1=2" only "1" is kept as the value.
        /// </summary>
        public static IEnumerable<KeyValuePair<string,string>> SplitKeyValuePairs(this string s, string segSplitChar = ";", string keyValueSplitChar = "=")
        {
            string[] arr = s.Split(new string[] { segSplitChar }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var str in arr)
            {
                string[] kv = str.Split(new string[] { keyValueSplitChar }, StringSplitOptions.None);
                yield return new KeyValuePair<string, string>(kv[0], kv.Length == 1 ? null : kv[1]);                
            }
        }

        public static string Join(
            this IEnumerable<KeyValuePair<string,string>> values,
            string kvsplit, string segsplit)
        {
            return string.Join(segsplit, values.Select(o => o.Key + kvsplit + o.Value));
        }

        /// <summary>
        /// Builds the Knuth-Morris-Pratt prefix table. next[i] is the index that ends the longest
        /// proper prefix which is also a suffix of match[0..i], or -1 if there is none; "abab"
        /// gives -1, -1, 0, 1. The while loop falls back through shorter borders until the next
        /// character extends one.
        /// </summary>
        private static int[] KMPNext(this string match)
        {
            int[] next = new int[match.Length];
            next[0] = -1;
            for(int i = 1; i < match.Length; i++)
            {
                int last = next[i - 1];
                while (match[i] != match[last + 1] && last >= 0)
                {
                    last = next[last];
                }
                if (match[i] == match[last + 1])
                {
                    next[i] = last + 1; 
                }
                else
                {
                    next[i] = -1;
                }
            }
            return next;
        }

       /// <summary>
       /// 分割 比如 aaa(abc)bbb 分割成 IEnumerable {"aaa", "abc", "bbb"};
       /// </summary>
       /// <param name="header">开始符号</param>
       /// <param name="tail">结束符号</param>
        public static SplitString[] Split(this string str, string header, string tail,
            StringSplitByHeaderTailOption option = StringSplitByHeaderTailOption.IncludeOutSide, 
            StringComparison comparision = StringComparison.Ordinal)
        {
            // Header and tail positions are gathered separately, and then the i-th header is
            // paired with the i-th tail. Unequal counts throw at the first unpaired position. A
            // header that comes after its own tail, or opens before the previous tail closes, also
            // throws. "aaa(abc)bbb" with "(" and ")" gives headers [3] and tails [7], so the
            // pieces are "aaa", "abc" and "bbb".
            var hlist = new List<int>();
            var tlist = new List<int>();
            int idx = 0;
            while(idx < str.Length)
            {
                if((idx = str.IndexOf(header, idx, comparision)) < 0)
                {
                    break;
                }
                hlist.Add(idx);
                idx += header.Length + tail.Length;
            }
            idx = header.Length;
            while (idx < str.Length)
            {
                if ((idx = str.IndexOf(tail, idx, comparision)) < 0)
                {
                    break;
                }
                tlist.Add(idx);
                idx += header.Length + tail.Length;
            }
            if (tlist.Count > hlist.Count)
                throw new NoMatchException(tlist[hlist.Count], tail);
            if (hlist.Count > tlist.Count)
                throw new NoMatchException(hlist[tlist.Count], header);
            // Zero pairs means the whole string is one unmatched piece under IncludeOutSide; with
            // any other option the result is empty.
            if(tlist.Count == 0)
            {
                if(option != StringSplitByHeaderTailOption.IncludeOutSide)
                {
                    return new SplitString[] { };
                }
                return new [] { new SplitString {String = str, Match = false } };
            }
            IList<SplitString> splits= new List<SplitString>();
            if(option == StringSplitByHeaderTailOption.IncludeOutSide)
            {
                // Outside pieces are kept even when empty, so "(a)" yields "", "a" and "".
                splits.Add(new SplitString { String = str.Substring(0, hlist[0]), Match = false });
            }            
            for(var i = 0; i < hlist.Count; i++)
            {
                if(i > 0) // include last tail
                {
                    if (hlist[i] < tlist[i - 1])
                    {
                        throw new NoMatchException(hlist[i], header);
                    }
                    if (option == StringSplitByHeaderTailOption.IncludeOutSide)
                    {
                        splits.Add(new SplitString { String = str.Substring(tlist[i - 1] + tail.Length, hlist[i] - tlist[i - 1] - tail.Length), Match = false });
                    }
                }
                if(hlist[i] > tlist[i])
                {
                    throw new NoMatchException(tlist[i], tail);
                }
                splits.Add( new SplitString { String = str.Substring(hlist[i] + header.Length, tlist[i] - hlist[i] - header.Length), Match = true });
            }
            if (option == StringSplitByHeaderTailOption.IncludeOutSide)
            {
                splits.Add(new SplitString { String = str.Substring(tlist.Last() + tail.Length), Match = false });
            }
            return splits.ToArray();
        }

        /// <summary>
        /// Builds the state chain from the last pattern character backwards, so each new state
        /// links to the one already built. A non-wildcard character becomes a state with that
        /// Input, marked AnyJumpNext when it is matchOne. matchAny adds no state; it sets
        /// AnyJumpSelf on the state for the character after it, or on a standalone state when the
        /// pattern ends with it. An empty pattern gives null.
        /// </summary>
        private static SimpleDFA<char> BuildDFA(string pattern, char matchAny, char matchOne)
        {
            if(pattern.Length == 0)
            {
                return null;
            }
            char c = pattern[pattern.Length - 1];
            SimpleState<char> state = c == matchAny ? new SimpleState<char> { AnyJumpSelf = true } : new SimpleState<char>
            {
                Input = c,
                AnyJumpNext = c == matchOne,
                Next = new SimpleState<char> { AnyJumpNext = false },
            };
            for(int i = pattern.Length - 2; i >=0; i--)
            {
                c = pattern[i];
                if (c != matchAny)
                {
                    state = new SimpleState<char> { Input = c, AnyJumpNext = c == matchOne, Next = state };
                }
                else
                {
                    state.AnyJumpSelf = true;
                }
            }
            return new SimpleDFA<char>(state);
        }

        /// <summary>
        /// The result is the DFA's Accept over the string's characters, with * and ? as the default
        /// wildcards.
        /// </summary>
        public static bool Like(this string str, string pattern, char matchAny = '*', char matchOne = '?')
        {
            var dfa = BuildDFA(pattern, matchAny, matchOne);
            return dfa.Accept(str.ToCharArray());
        }

        /// <summary>
        /// The default set is carriage return, newline, tab, space and the ideographic space
        /// U+3000.
        /// </summary>
        public static string RemoveChars(this string str, string chars = "\r\n\t \u3000")
        {
            var sb = new StringBuilder();
            var charArr = chars.ToCharArray();
            foreach(var c in str)
            {
                if (!charArr.Contains(c))
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// skipMatch true counts non-overlapping occurrences and false counts overlapping ones:
        /// "aaaa" with "aa" gives 2 and 3 respectively.
        /// </summary>
        public static int FindCount(this string str, string target, bool skipMatch = true)
        {
            int idx = 0;
            int result = 0;
            while((idx = str.IndexOf(target, idx)) != -1)
            {
                result++;
                idx += skipMatch ? target.Length : 1;
            }
            return result;
        }

        public static string Reverse(this string str)
        {
            return new string(str.ToCharArray().Reverse().ToArray());
        }

        public static string SubRange(this string ts, Range<int> range)
        {
            // Negative bounds count from the end, with -1 being the last character, and both
            // bounds are inclusive. When the resolved Min exceeds Max, the span comes back
            // reversed: Min 4 and Max 1 on "abcdef" give "edcb".
            int min = range.Min >= 0 ? range.Min : ts.Count() + range.Min;
            int max = range.Max >= 0 ? range.Max : ts.Count() + range.Max;
            if (min > max)
            {
                return ts.Substring(max, min - max + 1).Reverse();
            }
            return ts.Substring(min, max - min + 1);
        }

        public static string SubRange(this string ts, int start = 0, int end = -1)
        {
            return ts.SubRange(new Range<int>(start, end));
        }

        /// <summary>
        /// Rewrites len characters at start with dest. Replace removes len characters and inserts
        /// all of dest. ForeOverride, when dest is longer, overwrites dest.Length characters
        /// instead. BackOverride keeps the length fixed, cutting a longer dest down to len or
        /// replacing only dest.Length characters. On "abcdef" at 1 with "WXYZ" and len 2, Replace
        /// gives "aWXYZdef", ForeOverride "aWXYZf" and BackOverride "aWXdef".
        /// </summary>
        public static string Replace(this string source, int start, string dest, int len = 0, ReplaceMethod method = ReplaceMethod.Replace)
        {
            var sb = new StringBuilder(source.Substring(0, start));
            int nextstart = (method == ReplaceMethod.ForeOverride && dest.Length > len)
                || (method == ReplaceMethod.BackOverride && dest.Length < len) ? 
                 start + dest.Length : start + len;
            sb.Append((method == ReplaceMethod.BackOverride && dest.Length > len)? dest.Substring(0, len): dest);
            sb.Append(source.Substring(nextstart));
            return sb.ToString();
        }

        /// <summary>
        /// Returns the text before the first crlf, or null when source has none, even if source is
        /// not empty.
        /// </summary>
        public static string ReadLine(this string source, string crlf = "\r\n")
        {
            var i = source.IndexOf(crlf);
            if (i >= 0)
            {
                return source.Substring(0, i);
            }
            return null;
        }

        /// <summary>
        /// With kvsplit, "/name:value" yields (name, value), "/name" yields (name, null) and any
        /// other token yields (null, token). With kvsplit null, a prefixed token takes the next
        /// plain token as its value, so "/a 1 /b /c" gives (a,1), (b,null) and (c,null). Quoted
        /// tokens keep their quotes, as SplitWords returns them.
        /// </summary>
        public static NamedValuePair<string>[] SplitCommandParamters(this string s, 
            string splitString = " ", 
            string prefixName = "/", 
            string kvsplit = ":",
            string beginInclude = "\"",
            string endInclude = "\"",
            string escape = "\\"
            )
        {
            var list = new List<NamedValuePair<string>>();
            var arr = s.SplitWords(splitString, beginInclude, endInclude, escape);
            string lname = null;
            int prfixlen = prefixName.Length;
            foreach(var ss in arr)
            {
                if(kvsplit == null)
                {
                    if (ss.StartsWith(prefixName))
                    {
                        if (lname != null)
                            list.Add(new NamedValuePair<string>(lname, null));
                        lname = ss.Substring(prfixlen);
                    }
                    else
                    {
                        list.Add(new NamedValuePair<string>(lname, ss));
                        lname = null;
                    }
                }
                else if (ss.StartsWith(prefixName))
                {
                    int idx = ss.IndexOf(kvsplit);
                    string name = (idx < 0) ? ss.Substring(prfixlen) : ss.Substring(prfixlen, idx - prfixlen);
                    string value = (idx < 0) ? null : ss.Substring(ss.IndexOf(kvsplit) + kvsplit.Length);
                    list.Add(new NamedValuePair<string>(name, value));
                }
                else
                {
                    list.Add(new NamedValuePair<string>(null, ss));
                }
            }
            if(lname != null)
                list.Add(new NamedValuePair<string>(lname, null));
            return list.ToArray();
        }

        /// <summary>
        /// aaa(ab "cdf")aaab:22 :33
        /// </summary>
        public static string[] SplitWords(this string str, string split = " ", string beginInclude = "\"", string endInclude = "\"", string escape = "\\")
        {
            // Plain stretches are split on split with empty entries dropped. Each quoted stretch
            // is added as one token running from beginInclude through the first character of its
            // unescaped endInclude, so default quotes stay in the token: `a "b c" d` gives a, "b
            // c" and d.
            var list = new List<string>();
            int ridx = 0;
            int commonIdx = 0;
            while((ridx = str.IndexOf(beginInclude, commonIdx )) >= 0)
            {
                list.AddRange(str.Substring(commonIdx, ridx - commonIdx).Split(new string[] { split }, StringSplitOptions.RemoveEmptyEntries));
                commonIdx = ReadWord(str, ridx + beginInclude.Length, endInclude, escape);
                list.Add(str.Substring(ridx, commonIdx - ridx + 1));
                commonIdx += endInclude.Length;
            }
            list.AddRange(str.Substring(commonIdx).Split(new string[] { split }, StringSplitOptions.RemoveEmptyEntries));
            return list.ToArray();
        }

        /// <summary>
        /// Returns the index of the first endInclude at or after start that is not directly
        /// preceded by escape, or -1 if there is none. Escape characters are not removed.
        /// </summary>
        static int ReadWord(string str, int start, string endInclude = "\"", string escape = "\\")
        {
            int idx = str.IndexOf(endInclude, start);
            while (idx > 0 
            && str.Substring(idx - escape.Length).StartsWith(escape))
            {
                idx = str.IndexOf(endInclude, idx + endInclude.Length);
            }
            return idx;
        }

        /// <summary>
        /// Returns null when readto is absent, not the whole string.
        /// </summary>
        public static string Before(this string s, string readto)
        {
            int i = s.IndexOf(readto);
            if (i < 0)
                return null;
            else
                return s.Substring(0, i);
        }

        /// <summary>
        /// Returns the text after the first readto, or null when readto is absent.
        /// </summary>
        public static string After(this string s, string readto)
        {
            int i = s.IndexOf(readto);
            if (i < 0)
                return null;
            else
                return s.Substring(i + readto.Length);
        }
    }
}
