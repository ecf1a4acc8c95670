/*
 * Builds a pipe-separated "label:value" report of a Word chart's pie settings and wrapping, driven
 * by keywords found in Define1. When Define1 contains "是否设置", only True/False flags are reported,
 * for the first slice angle and pie explosion. Otherwise it reports the raw angle, the series
 * explosion and the wrap type. Any COM failure replaces the whole report with a single "not set"
 * message.
 */
using System;
using System.Linq;
using Microsoft.Office.Interop.Word;

namespace DalmeNo.Com
{
    partial class WordParseParamOfChartCom : ParseParam.AbstractWordParseParamOfChart
    {
        private string GetChartCustomProperties(Microsoft.Office.Interop.Word.Chart chartObj)
        {
            // Stays empty if Define1 matches no keyword, so the method then returns an empty
            // string.
            string resultValue = "";
            try
            {
                // Flag mode answers whether a setting is present rather than its value; the wrap
                // type is not checked in this branch.
                if (this.Define1.Contains("是否设置"))
                {
                    if (this.Define1.Contains("第一扇区起始角度"))
                    {
                        // The chart group is picked with SeriesIndex; any angle above zero counts
                        // as set.
                        resultValue = string.Format("第一扇区起始角度:{0}|", (chartObj.ChartGroups(System.Type.Missing)(this.SeriesIndex).FirstSliceAngle > 0).ToString());
                    }

                    if (this.Define1.Contains("饼图分离程度"))
                    {
                        Microsoft.Office.Interop.Word.Series series = chartObj.SeriesCollection(this.SeriesIndex);
                        bool value = series.Explosion > 0;
                        // A whole-series explosion of zero can still hide exploded individual
                        // points, so those are counted next.
                        if (!value)
                        {
                            int m = 0;
                            // Point indexes are 1-based, running from 1 to Count inclusive.
                            for (int n = 1; n <= series.Points().Count; n++)
                            {
                                Microsoft.Office.Interop.Word.Point point = series.Points(n);
                                if (point.Explosion > 0)
                                {
                                    m++;
                                }
                            }
                            // For example, with Find_SeriesPoints at 2 and three exploded points,
                            // the flag is True.
                            value = (m >= this.Find_SeriesPoints);
                        }
                        resultValue += string.Format("饼图分离程度:{0}|", value.ToString());
                    }
                }
                else
                {
                    if (this.Define1.Contains("第一扇区起始角度"))
                    {
                        resultValue = string.Format("第一扇区起始角度:{0}|", chartObj.ChartGroups(System.Type.Missing)(this.SeriesIndex).FirstSliceAngle);
                    }

                    if (this.Define1.Contains("饼图分离程度"))
                    {
                        resultValue += string.Format("饼图分离程度:{0}|", chartObj.SeriesCollection(this.SeriesIndex).Explosion);
                    }

                    if (this.Define1.Contains("环绕方式"))
                    {
                        string wrapType = "";
                        // An inline chart gets a fixed label, while a floating Shape reports its
                        // WrapFormat.Type enum name.
                        if (chartObj.Parent is InlineShape)
                        {
                            Microsoft.Office.Interop.Word.InlineShape inlineShape = chartObj.Parent as Microsoft.Office.Interop.Word.InlineShape;
                            wrapType = "嵌入型";
                        }
                        else if (chartObj.Parent is Shape)
                        {
                            Microsoft.Office.Interop.Word.Shape shape = chartObj.Parent as Microsoft.Office.Interop.Word.Shape;
                            wrapType = shape.WrapFormat.Type.ToString();
                        }
                        resultValue += string.Format("环绕方式:{0}|", wrapType);
                    }
                }
            }
            catch
            {
                // Discards any partial result already built.
                resultValue = string.Format("未设置{0}", this.Define1);
            }
            // Removes the trailing separator left by the last appended item.
            return resultValue.Trim('|');
        }
    }
}
