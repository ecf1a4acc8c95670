/*
 * Exception holding the position and the text for which no match was found; its message reports
 * both.
 */
namespace Wellazo.Text
{
    using System;

    public class NoMatchException : Exception
    {
        public int Index { get; set;}
        public string MatchString { get; set;}
        public override string Message { get => $"位置{Index}:{MatchString}未找到匹配。";}
        public NoMatchException(int idx, string match)
        {
            Index = idx;
            MatchString = match;
        }
    }
}
