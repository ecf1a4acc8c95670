namespace Wellazo.Numberics;
using Wellazo;

using System;
using System.Text;
using System.Text.RegularExpressions;

public static class NumberHelper
{
    /// <summary>
    /// Every part is optional, so the pattern can match an empty string; ParseMatch then gives 0
    /// and a length of 0.
    /// </summary>
    public static readonly string RegexString = @"[\+\-]?\d*(\.\d*)?([eE][\+\-]?\d*)?";

    public static int ParseMatch(string str, out double number)
    {
        var a = Regex.Match(str, RegexString).Value;
        number = a.Length == 0 ? 0 : Convert.ToDouble(a);
        return a.Length;
    }

    /// <summary>
    /// The array has as few slots as hold number with at most max in each, and the slots differ by
    /// at most one, the larger first. For 10 and 3 this gives [3, 3, 2, 2].
    /// </summary>
    public static int[] SplitInt(this int number, int max)
    {
        var re = new int[(number + max - 1) / max];

        for (int i = 0; i < re.Length; i++) re[i] = number / re.Length + (i < number % re.Length ? 1 : 0);

        return re;
    }
    public static long? AsLong(this object obj)
    {
        if (obj is decimal f) return (long)f;
        if (obj is int i) return (long)i;
        if (obj is long l) return l;
        if (obj is double d) return (long)d;
        if (obj is float fl) return (long)fl;
        return null;
    }
    /// <summary>
    /// Emits digits from the least significant end; the do-while still writes one digit for zero.
    /// Negative input is not handled.
    /// </summary>
    public static string ToRadixString(long num, RadixCharSet radixCharSet)
    {
        var sb = new StringBuilder();
        long n = num;

        var rx = radixCharSet.Radix;
        long divide;

        do
        {
            sb.Insert(0, radixCharSet[(int)(n % rx)]);
            divide = n / rx;
            n = divide;
        } while (divide > 0);

        return sb.ToString();
    }
    public static string ToRadixString(int num, string radixString)
    {
        var sb = new StringBuilder();
        long n = num;
        var rx = radixString.Length;
        long divide;

        do
        {
            sb.Insert(0, radixString[(int)(n % rx)]);
            divide = n / rx;
            n = divide;
        } while (divide > 0);

        return sb.ToString();
    }

    public static double? AsDouble(this object obj)
    {
        if (obj == null) return null;
        if (obj is decimal d) return (double)d;
        if (obj is int i) return (double)i;
        if (obj is long l) return (double)l;
        if (obj is double dd) return (double)dd;
        if (obj is float f) return (double)f;
        // Null gives null, but an unsupported type gives NaN.
        return double.NaN;
    }
          

}
