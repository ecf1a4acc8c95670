/*
 * Serves as its own format provider: formats starting with A print numbers without padding zeros,
 * and other formats defer to IFormattable or ToString.
 */
namespace Wellazo.Numberics;

using System;

public class NumberFormatter : IFormatProvider, ICustomFormatter
{
    public object GetFormat(Type formatType) => formatType == typeof(ICustomFormatter) ? this : null;

    public string Format(string fmt, object arg, IFormatProvider provider)
    {
        if (fmt == null || !fmt.StartsWith("A")) return (arg as IFormattable) != null ? (arg as IFormattable).ToString(fmt, provider) : arg.ToString();
        if (fmt.Length == 1) return (arg is double || arg is float) ? ConvertExtension.To<decimal>(arg).ToString() : arg.ToString();

        var s = string.Format("{0:f" + fmt.Substring(1) + "}", arg);
        // A2 on 0.5 with a period separator gives 0.50, then 0.5, then .5 once leading zeros are
        // trimmed.
        return (s.Contains(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator) ? s.TrimEnd('0') : s).TrimStart('0');
    }
}
