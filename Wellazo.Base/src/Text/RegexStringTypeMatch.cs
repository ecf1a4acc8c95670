/*
 * Matches a regular expression at the start of the remaining text and converts the matched text to
 * T with a try-parse delegate, reporting how many characters were consumed.
 */
using System.Text.RegularExpressions;
namespace Wellazo.Text
{
    using Wellazo.IO;

    public class RegexStringTypeMatch<T> : TypeStringMatch<T>
    {
        public override TypeReadResult<T> Match(string str, out int len)
        {
           Regex.Match(str);
           var match = Regex.Match(str);
           // A match counts only when it begins at index 0. An empty match fails, as \d* does on
           // text starting with a letter, and so does a failed parse, as a lone "-" does for int;
           // both give ReadAny false and len 0.
           var macthString = match.Success && match.Index == 0 ? match.Value : string.Empty;
           if(macthString == string.Empty || ParseFunc == null || !ParseFunc(macthString, out var val))
            {
                len = 0;
                return new TypeReadResult< T> { ReadAny = false };
            }
                
                // len is the length of the regex match, which starts at position 0, so the
                // reader advances by it from the current position.
                len = macthString.Length;
                return new TypeReadResult<T> { ReadAny = true, Value = val};
        }


        public Regex Regex { get; private set;}

        public OFunc<string, T, bool> ParseFunc { get; private set; }

        public RegexStringTypeMatch(string pattern, OFunc<string, T, bool> func)
        {
            Regex = new Regex(pattern);
            ParseFunc = func;
        }
    }
}
