/*
 * Reads chart details through Word interop. One helper appends an axis title entry to a shared
 * StringBuilder. The other picks which chart element to inspect from the marker text found in
 * Define1.
 */
using DalmeNo.ParseParam;
using System;
using System.Linq;
using System.Text;
using Microsoft.Office.Interop.Word;
using DocumentFormat;



namespace DalmeNo.Com
{
    partial class WordParseParamOfChartCom : AbstractWordParseParamOfChart
    {
        /// <summary>
        /// Appends only when the axis has a title; a titled axis adds an entry such as
        /// "XlAxisType=1 XlAxisGroup=xlPrimary AxisTitle=Sales;   ", with trailing spaces
        /// separating entries.
        /// </summary>
        private void GetAxisTitle(StringBuilder sb, Chart chart, int axisType, XlAxisGroup ag)
        {
            Microsoft.Office.Interop.Word.Axis ax = chart.Axes(axisType, ag);
            if (ax.HasTitle)
            {
                string tm = string.Format("XlAxisType={0} XlAxisGroup={1} AxisTitle={2};   ", axisType.ToString(), ag.ToString(), ax.AxisTitle.Text);
                sb.Append(tm);
            }
        }
        /// <summary>
        /// Markers are tested in a fixed order, so the first match wins. The method returns null
        /// when no marker matches. type is set only in the plot area and back wall branches and is
        /// otherwise left as passed.
        /// </summary>
        private Object GetChartObject(Microsoft.Office.Interop.Word.Chart chartObj, ref string type)
        {
            Object plotArea = null;
            if (Define1.Contains("绘图区："))
            {
                plotArea = chartObj.PlotArea;
                type = "绘图区";
            }
            else if (Define1.Contains("背景墙："))
            {
                plotArea = chartObj.BackWall;
                type = "背景墙";
            }
            else if (Define1.Contains("图表区："))
            {
                plotArea = chartObj.ChartArea;
            }
            else if (Define1.Contains("系列："))
            {
                plotArea = chartObj.SeriesCollection(SeriesIndex);
            }
            else if (Define1.Contains("数据点："))
            {
                // The data point and data label branches both select the series by SeriesIndex,
                // then the point by Find_SeriesPoints.
                plotArea = chartObj.SeriesCollection(SeriesIndex).Points(Find_SeriesPoints);
            }
            else if (Define1.Contains("数据标签："))
            {
                plotArea = chartObj.SeriesCollection(SeriesIndex).Points(Find_SeriesPoints).DataLabel;
            }
            return plotArea;
        }
    }
}
