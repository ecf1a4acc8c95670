/*
 * Parses a string into a CellRange through a type reader and returns the value read.
 */
using Wellazo.IO;
using Wellazo.OpenXml.Excels;
using Wellazo.Text;

namespace Wellazo.Exams.Scores.Commons.Offices
{
    public static class CellRangeHelper
    {
        public static CellRange TryParse(string str)
        {
            return CellRange.CreateTypeReader(str).Read<CellRange>().Value;
        }
    }
}
