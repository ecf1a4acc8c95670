/*
 * Check item codes for table style options; Name compares as a string and every other item as a
 * bool, which the bool match registered by CreateTypeStringMatch reads as true only for "1".
 */
using Wellazo.Measurements;
using Wellazo.OpenXml;
using Wellazo.OpenXml.Excels;
using Wellazo.Dratetra.Exams.Scores.Attributes;

namespace Wellazo.Dratetra.Exams.Scores.Offices.Paramters.CheckItems
{
    public enum TabStyleItem
    {
        [PropertyName("T", typeof(string))]
        Name,
        [PropertyName("S", typeof(bool))]
        Last,
        [PropertyName("LC", typeof(bool))]
        LastColumn,
        [PropertyName("FC", typeof(bool))]
        FirstColumn,
        [PropertyName("CS", typeof(bool))]
        ColumnStripes,
        [PropertyName("RS", typeof(bool))]
        RowStripes,
        [PropertyName("TR", typeof(bool))]
        TotalsRow,
        [PropertyName("BF", typeof(bool))]
        AutoFilter,
        [PropertyName("CR", typeof(bool))]
        Caption,
        [PropertyName("FR", typeof(bool))]
        FirstRow,
        [PropertyName("BR", typeof(bool))]
        BandRow,
        /// <summary>
        /// The explicit 11 equals the implicit numbering counted from Name as 0, so it changes no
        /// value.
        /// </summary>
        [PropertyName("BC", typeof(bool))]
        BandColumn=11
    }
}
