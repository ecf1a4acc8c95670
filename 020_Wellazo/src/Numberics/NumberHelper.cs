namespace Wellazo.Numberics;
using Wellazo;

using System;
using System.Text;
using System.Text.RegularExpressions;

public static class NumberHelper
{
    /// <summary>
    /// Every part is optional, so the pattern can match an empty string.
    /// </summary>
    public static readonly string RegexString = @"[\+\-]?\d*(\.\d*)?([eE][\+\-]?\d*)?";

    public static int ParseMatch(string str, out double number)
    {
        var a = Regex.Match(str, RegexString).Value;
        number = Convert.ToDouble(a);
        return a.Length;
    }

    /// <summary>
    /// The array has number / max slots: the first number % max hold max - 1 and the rest hold max.
    /// For 10 and 3 this gives [2, 3, 3].
    /// </summary>
    public static int[] SplitInt(this int number, int max)
    {
        var re = new int[number / max];

        var bb = max - 1;
        var mod = number % max;

        for (int i = 1; i <= mod; i++) re[i - 1] = bb;


        for (int i = mod; i < re.Length; i++) re[i] = max;

        return re;
    }
    public static long? AsLong(this object obj)
    {
        if (obj is decimal f) return (long)f;
        if (obj is int i) return (long)i;
        if (obj is long l) return (long)l;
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
