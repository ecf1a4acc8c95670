/*
 * Turns an Appointer's attribute strings and text lines into typed scoring parameters.
 * AppointerParamter keeps the last attribute as Any, converts strings to bool, int, enum, double,
 * Color or int arrays, and builds compare expressions from an operator followed by a value.
 * ContentPropertyAppointerParamter reads each line after the first either as a keyed check item,
 * typed by the key's PropertyNameAttribute, or as free text added to Content. The cell-range and
 * part parameters build on that parse to choose ranges or an identity part, and the table
 * parameter splits lines on '|'.
 */
using Wellazo.Attributes;
using Wellazo.Collections;
using Wellazo.Drawing;
using Wellazo.Exams.Scores;
using Wellazo.Exams.Scores.Commons.Offices;
using Wellazo.Exams.Scores.Commons.Offices.Paramters;
using Wellazo.Exams.Scores.Offices;
using Wellazo.Exams.Scores.Offices.Paramters;
using Wellazo.Measurements;
using Wellazo.OpenXml;
using Wellazo.OpenXml.Excels;
using Wellazo.Operations.Comparisons;
using Wellazo.Text;
using Wellazo.Dratetra.Exams.Scores.Attributes;
using Wellazo.Dratetra.Exams.Scores.Offices.Attributes;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Wellazo.Dratetra.Exams.Scores.Offices.Paramters
{
    public class AppointerParamter
    {
        protected IdentityPart BuildIdentityPart(string str) => IdentityPart.BuildIdentityPart(str);
        protected int AppointerAttributeIndex { get; set; }

        /// <summary>
        /// True only when Any parses as an int; a null Any gives false, since int.TryParse rejects
        /// null.
        /// </summary>
        public bool UseFlagOrBool => int.TryParse(Any, out int flag);
        /// <summary>
        /// Converts by exact type: bool is true only for a trimmed "1", enums go through their int
        /// value, Color reads "r,g,b" and IEnumerable&lt;int&gt; yields an int[] from a comma list.
        /// Any other type gets the string back unchanged. Int, double and enum parsing throw on
        /// malformed text.
        /// </summary>
        protected object GetValue(Type t, string v)
        {
            if (t == typeof(bool))
                return v.Trim() == "1";
            else if (t == typeof(int))
                return int.Parse(v);
            else if (t.IsSubclassOf(typeof(Enum)))
                return Enum.ToObject(t, int.Parse(v));
            else if (t == typeof(double))
                return double.Parse(v);
            else if (t == typeof(Color))
            {
                ConvertColorFromString(v, out Color color);
                return color;
            }
            else if (t == typeof(IEnumerable<int>))
                return v.Split(',').Select(o => int.Parse(o)).ToArray();
            return v;
        }
        protected T GetValue<T>(string v) => (T)GetValue(typeof(T), v);

        public string Any { get; private set; }

        public Appointer Appointer { get; private set; }

        /// <summary>
        /// Checked before the built-in Color and bool matches; only the office length measure is
        /// registered here.
        /// </summary>
        private IDictionary<Type, TypeStringMatch> Matches { get; } = new Dictionary<Type, TypeStringMatch> { { typeof(Measure<OfficeLinearUnit>), Measure<OfficeLinearUnit>.CreateTypeStringMatch() } };

        public AppointerParamter(Appointer app)
        {
            this.Appointer = app;
            // The last attribute, or null when there are none, becomes Any, which FromAny,
            // UseFlagOrBool and ReadEnumByString read.
            this.Any = app.Attributes.Count == 0 ? null : app.Attributes.Last();
        }

        /// <summary>
        /// Returns default(T) when there is no attribute, otherwise converts the trimmed Any
        /// through GetValue, so for bool an Any of " 1" gives true.
        /// </summary>
        public T FromAny<T>() where T : struct
        {
            return Any == null ? default : (T)GetValue(typeof(T), Any.Trim());
        }

        /// <summary>
        /// Reads an E from c, or from Any when c is null; returns null when the reader matches
        /// nothing.
        /// </summary>
        public E? ReadEnumByString<E>(string c = null) where E : struct
        {
            var result = (c ?? Any).Trim().CreateTypeReader(StringComparison.CurrentCulture).Read<E>();
            return result.ReadAny ? result.Value : (E?)null;
        }

        /// <summary>
        /// Returns the registered match for t, then a Color or bool match, and null for every other
        /// type, in which case callers register nothing.
        /// </summary>
        public TypeStringMatch CreateTypeStringMatch(Type t)
        {
            if (Matches.ContainsKey(t))
                return Matches[t];
            else if (t == typeof(Color))
                return new FuncTypeStringMatch<Color>((string str, out Color color) => ConvertColorFromString(str, out color));
            else if (t == typeof(bool))
                return new FuncTypeStringMatch<bool>((string str, out bool b) => ConvertBoolFromString(str, out b));
            return null;
        }


        /// <summary>
        /// Sets b true only for a trimmed "1" and reports the whole input length, as
        /// ConvertColorFromString does.
        /// </summary>
        private static int ConvertBoolFromString(string str, out bool b)
        {
            b = str.Trim() == "1";
            return str.Length;
        }
        private static int ConvertColorFromString(string colorString, out Color color)
        {
            byte[] values = colorString.Split(',').Convert<string, byte>(byte.TryParse).ToArray();
            // Missing components default to 0, so "10,20" gives red 10, green 20, blue 0; FromArgb
            // with three values sets alpha to 255.
            color = Color.FromArgb(values.Length == 0 ? 0 : values[0], values.Length <= 1 ? 0 : values[1], values.Length <= 2 ? 0 : values[2]);
            return colorString.Length;
        }

        /// <summary>
        /// Reads the operator first, then a U value from the same reader after registering U's
        /// match if one exists; a missing operator gives the default CompareOperation and a missing
        /// value gives null.
        /// </summary>
        public CompareExpression BuildCompareExpression<U>(string expression)
        {
            TypeStringReader tReader = expression.CreateTypeReader(StringComparison.CurrentCultureIgnoreCase);
            var operationTypeResult = tReader.Read<CompareOperation>();
            Type type = typeof(U);
            var rangeStringMatch = CreateTypeStringMatch(type);
            if (rangeStringMatch != null)
                tReader.RegisterMatchType(rangeStringMatch);
            return new CompareExpression { Operation = operationTypeResult?.Value ?? default, Value = tReader.ReadType(type)?.Value };
        }
    }


    public class ContentPropertyAppointerParamter<T> : AppointerParamter, ITypeStringMatchFactory
    {
        public IDictionary<T, CompareExpression> CheckItems { get; } = new Dictionary<T, CompareExpression>();

        public string Content { get; protected set; } = string.Empty;
        public ContentPropertyAppointerParamter(Appointer apt) : base(apt)
        {

            // Maps each T value to its PropertyNameAttribute and value type; every value of T must
            // carry the attribute, because its ValueType is read here.
            var dic = System.Enum.GetValues(typeof(T)).Cast<T>().Select(e => new { e, Attribute = ((Enum)(object)e).Attribute<PropertyNameAttribute>() }).ToDictionary(o => o.e, o => new { name = o.Attribute, v = o.Attribute.ValueType });
            for (int i = 1; i < apt.Lines.Count; i++)
            {
                TypeStringReader reader = apt.Lines[i].CreateTypeReader(StringComparison.CurrentCultureIgnoreCase);
                var key = reader.Read<T>();
                if (!key.ReadAny)
                {
                    // Non-key lines are joined with CRLF, with no separator before the first one.
                    this.Content += (string.IsNullOrEmpty(this.Content) ? "" : "\r\n") + apt.Lines[i];
                    continue;
                }
                var result = reader.Read<CompareOperation>();
                Type type = dic[key.Value].v;
                var rangeStringMatch = CreateTypeStringMatch(type);
                if (rangeStringMatch != null)
                    reader.RegisterMatchType(rangeStringMatch);
                // Enum-typed items flagged ConvertIntToEnum store the raw int read from the line
                // instead of an enum value.
                bool convertEnum = type.IsSubclassOf(typeof(Enum)) && dic[key.Value].name.ConvertIntToEnum;
                CompareExpression expression = new CompareExpression { Operation = result?.Value ?? default, Value = convertEnum ? (object)reader.Read<int>().Value : reader.ReadType(type)?.Value };
                // The first line for a key wins; later lines with the same key are ignored.
                if (!this.CheckItems.ContainsKey(key.Value))
                    this.CheckItems.Add(key.Value, expression);
            }
        }
    }

    public class CellRangeAppointerParamter<T> : ContentPropertyAppointerParamter<T>
    {
        public IList<CellRange> Range { get; private set; } = new List<CellRange>();

        /// <summary>
        /// Runs after the base constructor, so Content and CheckItems are already filled when the
        /// range source is chosen.
        /// </summary>
        public CellRangeAppointerParamter(Appointer apt) : base(apt)
        {

            var postionAttribute = typeof(T).Attribute<RangePostionAttribute>();
            // With no RangePostion on T, the first attribute, upper-cased, gives the single range.
            if (postionAttribute == null && apt.Attributes.Count > 0)
            {
                Range.Add(CellRangeHelper.TryParse(apt.Attributes[0].ToUpper().ToString()));
                return;
            }

            // Without the range attribute and without attributes, the range stays empty.
            if (postionAttribute == null)
                return;

            // A null PositionKey means the free text collected in Content holds the range.
            if (postionAttribute.PositionKey == null)
            {
                Range.Add(CellRangeHelper.TryParse(this.Content.ToUpper()));
                return;
            }

            // The key names the check item whose value, as upper-cased text, is the range; the
            // cast requires PositionKey to be a T value, and Range stays empty when no line
            // supplied that item.
            T key = (T)postionAttribute.PositionKey;
            if (this.CheckItems.ContainsKey(key))
                Range.Add(CellRangeHelper.TryParse(this.CheckItems[key].Value.ToString().ToUpper()));
        }
    }

    public class PartAppointerParmater<T> : ContentPropertyAppointerParamter<T>
    {
        public IdentityPart No { get; protected set; } = new IdentityPart();

        public PartAppointerParmater(Appointer apt) : base(apt)
        {
            // Without an attribute No stays a default IdentityPart, whose Whole is true.
            if (apt.Attributes.Count > 0)
                No = BuildIdentityPart(apt.Attributes[0]);
            AppointerAttributeIndex = 1;
        }
    }

    public class PartAppointerParmater : PartAppointerParmater<EmptyItem>
    {
        public PartAppointerParmater(Appointer apt) : base(apt)
        {
        }
    }

    public class TableParamter : Level1PartAppointerParamter<EmptyItem>
    {
        public string[][] Values { get; private set; }
        public TableParamter(Appointer apt) : base(apt)
        {
            // With only the first line, Values stays null.
            if (apt.Lines.Count <= 1)
                return;
            this.Values = new string[apt.Lines.Count - 1][];
            for (int i = 1; i < apt.Lines.Count; i++)
            {
                // Each later line becomes a row of its '|'-separated cells, so "a|b|" gives three
                // cells, the last one empty.
                string[] vs = apt.Lines[i].Split('|');
                this.Values[i - 1] = vs.ToArray();
            }
        }
    }

    public class HeaderCellRangeAppointerParamter : CellRangeAppointerParamter<EmptyItem>
    {
        public HeaderCellRangeAppointerParamter(Appointer p) : base(p)
        {
        }
    }

    public class ContentCellRangeAppointerParamter : CellRangeAppointerParamter<ConentEnmptyItem>
    {
        public ContentCellRangeAppointerParamter(Appointer p) : base(p)
        {
        }
    }
}
