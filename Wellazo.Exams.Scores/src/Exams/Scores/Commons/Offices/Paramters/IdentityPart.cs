/*
 * Holds a position number, a content text with occurrence number and take count, or a list of
 * integer ranges, plus a find mode and skip count. BuildIdentityPart fills these from one string.
 */
using Wellazo.Collections;
using System.Collections.Generic;

namespace Wellazo.Exams.Scores.Commons.Offices.Paramters
{
    public class IdentityPart
    {
        public int No { get; set; }

        public int Take { get; set; } = 1;

        public string Content { get; set; }

        public bool IdentityByContent { get; set; }
        /// <summary>
        /// True only when the part is not matched by content and No is 0, as in a default instance.
        /// </summary>
        public bool Whole => !IdentityByContent && No == 0;

        public IList<IntegerRange> Ranges { get; set; }

        public int SkipNode { get; set; }

        public FindModeType FindMode { get; set; }

        public static IdentityPart BuildIdentityPart(string str)
        {
            IdentityPart part;
            if (int.TryParse(str, out int no))
            {
                // A bare integer sets only No, so "3" gives No 3.
                part = new IdentityPart { No = no };
            }
            else
            {
                string[] segs = str.Split('@');
                if (segs.Length == 1)
                {
                    // Without '@' the whole string is content to match, with No 0 and Take 1.
                    part = new IdentityPart { Content = segs[0], IdentityByContent = true };
                }
                else if (segs[1].IndexOf(":") != 0)
                {
                    string[] ends = segs[1].Split(':');
                    // "Title@2:3" gives Content "Title", No 2 and Take 3; without ':' Take stays
                    // 1.
                    part = new IdentityPart { Content = segs[0], IdentityByContent = true, No = int.Parse(ends[0]), Take = ends.Length == 1 ? 1 : int.Parse(ends[1]) };
                }
                else
                {
                    // A second segment starting with ':' lists ';'-separated single numbers or
                    // IntegerRange texts; entries that parse as neither are skipped, and Content
                    // stays unset.
                    part = new IdentityPart { Ranges = new List<IntegerRange>() };
                    string[] vars = segs[1].Substring(1).Split(';');
                    for (int i = 0; i < vars.Length; i++)
                    {
                        if (int.TryParse(vars[i], out int ix))
                            part.Ranges.Add(new IntegerRange(ix, ix, IntervalType.Closed));
                        else if (IntegerRange.TryParse(vars[i], out IntegerRange range))
                            part.Ranges.Add(range);
                    }
                }
                // With exactly two segments, the second one minus its first character may give
                // SkipNode, and that first character picks the mode: '>' NextBrother, '<'
                // PrevBrother, anything else Child. "x@:2" thus yields Ranges [2,2] and a Child
                // step of 2.
                if (segs.Length == 2 && int.TryParse(segs[1].Trim().Substring(1), out int skip))
                {
                    part.FindMode = segs[1].Trim().StartsWith(">") ? FindModeType.NextBrother : segs[1].Trim().StartsWith("<") ? FindModeType.PrevBrother : FindModeType.Child;
                    part.SkipNode = skip;
                }
            }
            return part;
        }

        public enum FindModeType
        {
            Child,
            PrevBrother,
            NextBrother
        }
    }
}
