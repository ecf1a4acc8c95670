/*
 * Extension methods that test a value against a condition string holding an optional comparison
 * operator and an expected value. The int, uint and double overloads read the operator and number
 * with a type reader; the string and Color overloads recognise only the "<>", "!=" and "="
 * prefixes. The Measure overload converts the expected value into the measured unit and, when no
 * operator is given, compares rounded values within a tolerance.
 */
using Wellazo.Collections;
using Wellazo.Operations.Comparisons;
using Wellazo.Text;
using System;
using System.Drawing;
using System.Linq;
using System.Text;

namespace Wellazo.Exams.Scores.Commons
{
    public static class CompareHelper
    {
        public static bool Compare(this int t, string condition)
        {
            var reader = new TypeStringReader(condition, StringComparison.CurrentCulture);
            // The operator is read before the number from the same reader; the uint overload
            // differs only in the number type.
            return reader.Read<CompareOperation>().Value.IsCompareOf(t, reader.Read<int>().Value);
        }

        public static bool Compare(this uint t, string condition)
        {
            var reader = new TypeStringReader(condition, StringComparison.CurrentCulture);
            return reader.Read<CompareOperation>().Value.IsCompareOf(t, reader.Read<uint>().Value);
        }

        public static bool Compare(this double t, string condition, int scale = 1)
        {
            var reader = condition.CreateTypeReader(StringComparison.CurrentCulture);
            // Both sides are multiplied by scale and rounded first, so scale sets the precision:
            // 1.26 against an equality condition for 1.3 with scale 10 gives 13 and 13, equal, and
            // with the default scale 1 both round to 1.
            return reader.Read<CompareOperation>().Value.IsCompareOf(Math.Round(t * scale), Math.Round(reader.Read<double>().Value * scale));
        }

        public static bool Compare(this string t, string condition)
        {
            var conditionTrim = condition.Trim();
            // Only the prefix is removed; the text after it is compared exactly, so "<>abc" is
            // true for any t except "abc", and a condition with no prefix needs an exact match.
            if (conditionTrim.StartsWith("<>") ||
              conditionTrim.StartsWith("!="))
            {
                return t != condition.Substring(2);
            }
            else if (conditionTrim.StartsWith("="))
            {
                return t == condition.Substring(1);
            }
            return t == condition;
        }

        public enum RoundMehtod :int {
            Round,
            Truncate,
            Ceiling
        }
        private static Color ConvertColorFromString(string colorString)
        {
            byte[] values = colorString.Split(',').Convert<string, byte>(byte.TryParse).ToArray();
            return Color.FromArgb(values.Length==0?0:values[0],values.Length<=1?0:values[1],values.Length<=2?0:values[2]);
        }

        public static bool Compare(this Color? color, string condition)
        {
            // With a prefix, a null color counts as unequal to any parsed color; without one, a
            // null color gives false and a present color matches on its ARGB value alone, which
            // ignores the known-color name that Color equality also compares.
            var conditionTrim = condition.Trim();
            if (conditionTrim.StartsWith("<>") ||
              conditionTrim.StartsWith("!="))
            {
                return color != ConvertColorFromString(condition.Substring(2));
            }
            else if (conditionTrim.StartsWith("="))
            {
                return color == ConvertColorFromString(condition.Substring(1));
            }
            var convertedColor= ConvertColorFromString(condition);
            return color.HasValue && color.Value.ToArgb() == convertedColor.ToArgb();
        }
        /// <summary>
        /// Every branch uses Color equality, so a named known color does not equal the same
        /// components built by FromArgb.
        /// </summary>
        public static bool Compare(this Color color, string condition)
        {
            var conditionTrim = condition.Trim();
            if (conditionTrim.StartsWith("<>") ||
              conditionTrim.StartsWith("!="))
            {
                return color != ConvertColorFromString(condition.Substring(2));
            }
            else if (conditionTrim.StartsWith("="))
            {
                return color == ConvertColorFromString(condition.Substring(1));
            }
            return color == ConvertColorFromString(condition);
        }

        public static bool Compare<T,U>(this Measurements.Measure<T> measure,string condition, double scale=1, double offset = 1.01) where T:Enum where U:Enum
        {
            StringBuilder builder = new StringBuilder();
            var conditionTrim = condition.Trim();

            builder.AppendLine(conditionTrim);
            // Prefixes are tested in this order, and a prefix whose remainder fails to parse as a
            // Measure<U> falls through to the later tests. Each parsed value is converted from
            // unit U into the measure's unit before comparing, and equality uses
            // NumbericHelper.IsEqual.
            if ((conditionTrim.StartsWith("<>") || conditionTrim.StartsWith("!="))&&
                Measurements.Measure<U>.TryParse(conditionTrim.Substring(2), out Measurements.Measure<U> um))
            {
                return !NumbericHelper.IsEqual(measure.Value, um.To<T>(measure.Unit).Value);
            }
            else if (conditionTrim.StartsWith("=") &&
              Measurements.Measure<U>.TryParse(conditionTrim.Substring(1), out um))
            {
                return NumbericHelper.IsEqual(measure.Value, um.To<T>(measure.Unit).Value);
            }
            else if (conditionTrim.StartsWith(">=") &&
              Measurements.Measure<U>.TryParse(conditionTrim.Substring(2), out um))
            {
                return measure.Value > um.To<T>(measure.Unit).Value || NumbericHelper.IsEqual(measure.Value, um.To<T>(measure.Unit).Value);
            }
            else if (conditionTrim.StartsWith("<=") &&
              Measurements.Measure<U>.TryParse(conditionTrim.Substring(2), out um))
            {
                return measure.Value < um.To<T>(measure.Unit).Value || NumbericHelper.IsEqual(measure.Value, um.To<T>(measure.Unit).Value);
            }
            else if (conditionTrim.StartsWith(">") &&
              Measurements.Measure<U>.TryParse(conditionTrim.Substring(1), out um))
            {
                return measure.Value >um.To<T>(measure.Unit).Value;
            }
            else if (conditionTrim.StartsWith("<") &&
              Measurements.Measure<U>.TryParse(conditionTrim.Substring(1), out um))
            {
                return measure.Value < um.To<T>(measure.Unit).Value;
            }
            // With no operator, both values are scaled, rounded and matched when they differ by
            // less than offset; with the default 1.01 and scale 10, 2.0 against 2.1 gives 20 and
            // 21, which still match.
            Measurements.Measure<U>.TryParse(conditionTrim, out um);
            double expected = um.To<T>(measure.Unit).Value;

            return Math.Abs(Math.Round(measure.Value * scale) - Math.Round(expected * scale)) < offset;
        }
    }
}
