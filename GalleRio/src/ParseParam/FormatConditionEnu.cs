/*
 * Declares FormatConditionEnu, the requestable conditional-format properties. NotSupport is value
 * 0 and the default. FormatConditionsFormula is 1 and IsFormatConditionsFormula 10 here. These
 * differ from the same-named members of ExcelParaFindEnum.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DLS = DocumentFormat.OpenXml.Drawing.Spreadsheet;
using DLC = DocumentFormat.OpenXml.Drawing.Charts;
using Microsoft.Office.Core;
#pragma warning disable CS0649

namespace GalleRio.ParseParam
{
    enum FormatConditionEnu
    {
        NotSupport,
        FormatConditionsFormula,
        FormatConditionsInteriorColor,
        FormatConditionsInteriorTintAndShade,
        FormatConditionsColor,
        FormatConditionsBold,
        FormatConditionsRank,
        FormatConditionsRange,
        FormatConditionsBarFillType,
        FormatConditionsColorScaleType,
        IsFormatConditionsFormula,
        FormatConditionsBarColor,
        FormatConditionsIconSetType,
        FormatConditionsIconSetIcon,
        FormatConditionsIconSetValue,
        FormatConditionsBorderColor,
        FormatConditionsShowValue,
        FormatConditionsAttr
    }
}
