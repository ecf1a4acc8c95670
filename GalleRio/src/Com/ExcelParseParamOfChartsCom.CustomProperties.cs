/*
 * Builds a pipe-separated text of pie and series settings read from an Excel chart, including only
 * the settings whose label appears in the Define1 text, as one step of the partial chart-parsing
 * class.
 */
using System;

using GalleRio.Com;
using GalleRio.ParseParam;

using Microsoft.Office.Interop.Excel;
namespace GalleRio.Com
{
    /// <summary>
    /// excel图表转换类，将Excel图表对象属性转换为图表对象属性类的属性
    /// </summary>
    partial class ExcelParseParamOfChartsCom : AbstractExcelParseParamOfCharts
    {
        private string GetChartCustomProperties(Microsoft.Office.Interop.Excel.Chart chartObj)
        {
            string JsonPropertyValue = "";
            // The returned object is dynamic, so each property read below is bound at run time; a
            // member it lacks throws and lands in the catch.
            dynamic chartCustomProperties = GetChartObject(chartObj, ref JsonPropertyValue);
            string tempString = "";
            if (chartCustomProperties != null)
            {
                try
                {
                    //第一扇区起始角度                 
                    if (Define1.Contains("第一扇区起始角度"))
                        tempString += "第一扇区起始角度:" + string.Format("{0}", chartCustomProperties.FirstSliceAngle.ToString()) + "|";

                    //饼图分离程度
                    if (Define1.Contains("饼图分离程度"))
                        tempString += "饼图分离程度:" + string.Format("{0}", chartCustomProperties.Explosion.ToString()) + "|";

                    //系列绘制在
                    if (Define1.Contains("系列绘制在"))
                        tempString += "系列绘制在:" + string.Format("{0}", (chartCustomProperties.AxisGroup == 1) ? "主坐标轴" : ((chartCustomProperties.AxisGroup == 2) ? "次坐标轴" : chartCustomProperties.AxisGroup.ToString())) + "|";

                    //系列重叠
                    if (Define1.Contains("系列重叠"))
                        tempString += "系列重叠:" + string.Format("{0}", chartCustomProperties.Overlap.ToString()) + "|";

                    //分类间距
                    if (Define1.Contains("分类间距"))
                        tempString += "分类间距:" + string.Format("{0}", chartCustomProperties.GapWidth.ToString()) + "|";
                }
                catch
                {
                    // Any failure discards entries already gathered and reports the whole Define1
                    // text as unset instead.
                    tempString = string.Format("未设置{0}", Define1);
                }
            }
            // Trims the trailing separator, e.g. Overlap 0 and GapWidth 150 give 系列重叠:0|分类间距:150;
            // a null object yields an empty string.
            return tempString.Trim(new char[] { '|' });

        }


    }
}
