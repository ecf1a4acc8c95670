using System.Text.RegularExpressions;
using Wellazo.Text;

namespace Wellazo.OpenXml.Excels
{
    /// <summary>
    /// A worksheet range such as "A1" or "A1:C3", read from rule text by a TypeStringReader.
    /// </summary>
    public class CellRange
    {
        public string Start { get; private set; }

        /// <summary>
        /// Equals Start for a single cell.
        /// </summary>
        public string End { get; private set; }

        private static readonly Regex Pattern = new Regex(@"^([A-Za-z]+[0-9]+)(?::([A-Za-z]+[0-9]+))?");

        /// <summary>
        /// A reader over str that can Read&lt;CellRange&gt;(); the range must stand at the start of
        /// the text.
        /// </summary>
        public static TypeStringReader CreateTypeReader(string str)
        {
            var reader = str.CreateTypeReader();
            reader.RegisterMatchType(new RegexStringTypeMatch<CellRange>(Pattern.ToString(), TryParse));
            return reader;
        }

        private static bool TryParse(string str, out CellRange range)
        {
            var m = Pattern.Match(str);
            range = m.Success ? new CellRange { Start = m.Groups[1].Value.ToUpper(), End = (m.Groups[2].Success ? m.Groups[2].Value : m.Groups[1].Value).ToUpper() } : null;
            return m.Success;
        }

        public override string ToString() => Start == End ? Start : Start + ":" + End;
    }
}
