/*
 * Declares three enums: Excel border positions, border query kinds and requestable chart
 * properties. Members take consecutive values from 0 in declaration order. Inserting or reordering
 * a member therefore shifts every later value, and any stored number would then name a different
 * member.
 */
using System;
using OM = DocumentFormat.OpenXml.Math;
using DLS = DocumentFormat.OpenXml.Drawing.Spreadsheet;
using DocumentFormat.OpenXml.Presentation;
using DocumentFormat.OpenXml.Drawing;
using DLC = DocumentFormat.OpenXml.Drawing.Charts;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.ExtendedProperties;
#pragma warning disable CS0649

namespace GalleRio.ParseParam
{
    /// <summary>
    /// Unlike the other two enums here, it has no NotSupport member, so its value 0 and default is
    /// XlInBorder.
    /// </summary>
    enum BorderEnu
    {
        XlInBorder,
        //Excel格的外框
        xlInsideHorizontal,//单元格的内框水平方向的Lin_水平线
        xlinsidevertical,//单元格的内框垂方向的Lin_水平线
        xldiagonaldown,
        xldiagonalup,
        xledgebottom,
        xledgeleft,
        xledgeright,
        xledgetop,
    }

    /// <summary>
    /// Holds just two values: NotSupport at 0 and BorderSize at 1.
    /// </summary>
    internal enum ExcelBorderEnu
    {
        NotSupport,
        BorderSize
    }

    /// <summary>
    /// 图表枚举值
    /// </summary>
    enum ExcelChartsEnu
    {
        /// <summary>
        /// As value 0, NotSupport is what an unassigned variable of this type holds.
        /// </summary>
        NotSupport,
        ChartType,
        SeriesChartType,
        SeriesValue,
        SeriesFormula,
        SeriesXValues,
        /// <summary>
        /// ChartRange_1 and ChartRange are distinct members with different values; an exact name
        /// lookup for ChartRange never yields ChartRange_1.
        /// </summary>
        ChartRange_1,
        HasChart,
        HasChartTitle,
        GetChartTitle,
        ChartTitle,
        ChartLocked,
        GetChartName,
        GetChartTitleFormula,
        GetChartTitleFormat,
        GapWidth,
        GetPrimarySecondaryAxisOfSeries,
        GetPrimarySecondaryAxis,
        GetMinimumScale,//图表坐标轴最小值
        GetMaximumScale,//图表坐标轴最大值
        GerMajorTickMark,
        GetMajorUnit,
        GetMinorUnit,
        FormatAxis,
        GetAxesLine,
        GetNumberFormat,
        GetCrossesAt,
        GetGridlines,
        AxisTitle,
        AxisTitleFontColor,
        AxisTitleOrientation,
        IsExistAxes,
        ChartRange,
        IsExistChartOfRange,
        GetHasLegend,
        GetHasLegendBorderLine,
        LegendAttr,
        GetPlotBy,
        SeriesName,
        SeriesAllName,
        SeriesLine,
        FormatDataSeries,
        GetChartStyle,
        GetChartColor,
        GetTitleOverlay,
        GetHasDataLabel,
        SeriesPointsHasDataLabel,
        SeriesPointsDataLabelStyle,
        SeriesPointsDataLabelValue,
        SeriesInteriorSolidThemeColor,
        Trendlines,
        Trendlines_DisplayRSquared,
        Trendlines_DisplayEquation,
        GetChartDataRange,
        MarkerStyle,
        MarkerSize,
        MarkerBackgroundColor,
        ChartFillForeColor,
        ChartFill,
        ChartFormat,
        ChartCustomProperties,
        GetHasDataTable,
        GetDataTableShowType,
        ChartShapes,
        ShowAllFieldButtons,
        ShowReportFilterFieldButtons,
        ShowLegendFieldButtons,

        ShowAxisFieldButtons,
        ShowValueFieldButtons
    }
}
