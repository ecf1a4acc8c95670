/*
 * Turns an Excel chart series' values and category values into comma-separated text, and picks one
 * chart element according to which label text Define1 contains. GetSeriesValues and
 * GetSeriesXValues share JoinToString, which appends a comma after each non-null item, and
 * RemoveLastSplitChar then drops the final comma. GetChartObject tests its labels in a fixed
 * order, so the first match wins.
 */
#region 初始化命名空间引用

using System;
using System.Linq;
using System.Text;
using Microsoft.Office.Interop;
using Microsoft.Office.Interop.Excel;
using GalleRio.ParseParam;

#endregion

namespace GalleRio.Com
{
    /// <summary>
    /// COM方型 Excel参数对象：图表
    /// </summary>
    partial class ExcelParseParamOfChartsCom: AbstractExcelParseParamOfCharts
    {

        /// <summary>
        /// 读取系列的值
        /// </summary>
        /// <param name="ArrySeries"></param>
        private string GetSeriesValues(Series ArrySeries)
        {
            StringBuilder strValues = new StringBuilder(string.Empty);

            // Null entries are skipped with no placeholder, so the values {1.234, null, "a"} build
            // "1.23,a," here and return "1.23,a" after trimming.
            foreach (object values1 in (ArrySeries.Values as Array))
            {
                if (values1 != null)
                {
                   JoinToString(strValues, values1);
                }
            }
            return RemoveLastSplitChar(strValues.ToString());
        }

        /// <summary>
        /// 读取系列的分类（X）值
        /// </summary>
        /// <param name="ArrySeries"></param>
        private string GetSeriesXValues(Series ArrySeries)
        {
            StringBuilder strXValues2 = new StringBuilder(string.Empty);
            // Same loop as GetSeriesValues, applied to the category values.
            foreach (object values1 in (ArrySeries.XValues as Array))
            {
                if (values1 != null)
                {
                    JoinToString(strXValues2, values1);
                }
            }
            return RemoveLastSplitChar(strXValues2.ToString());
        }

        private void JoinToString(StringBuilder sb, object item)
        {
            // Numeric text is parsed back and rounded to two decimals, so 3.14159 is written as
            // 3.14; any other text is written unchanged.
            if (IsNumeric(item.ToString()))
                sb.Append(Math.Round(double.Parse(item.ToString()), 2) + ",");
            else
                sb.Append(item.ToString() + ",");
        }

        /// <summary>
        /// 移除字符串中最后一个“,”
        /// </summary>
        /// <param name="strSrc"></param>
        /// <returns></returns>
        public static string RemoveLastSplitChar(string strSrc)
        {
            // Null, empty or whitespace-only input is returned as is, and only one trailing comma
            // is removed, so "1,2,," becomes "1,2,".
            if (string.IsNullOrWhiteSpace(strSrc))
            {
                return strSrc;
            }
            if (strSrc.EndsWith(","))
            {
                return strSrc.Substring(0, strSrc.Length - 1);
            }
            return strSrc;
        }

        public static bool IsNumeric(string strSrc)
        {
            // Null or empty text is never numeric; anything else counts if double.TryParse accepts
            // it, including forms such as "1e3".
            if (string.IsNullOrEmpty(strSrc)) return false;
            double result;
            if (double.TryParse(strSrc, out result))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 得到指定的对象
        /// </summary>
        /// <param name="chartObj"></param>
        /// <param name="type">返回类型</param>
        /// <returns></returns>
        private object GetChartObject(Microsoft.Office.Interop.Excel.Chart chartObj, ref string type)
        {
            // Stays null, and type stays as passed in, when Define1 contains none of the labels.
            object retObj = null;

            //绘图区:绘图区指的是包括坐标轴在内但是不包括标题和图例的部分
            if (Define1.Contains("绘图区："))
            {
                // Only this branch and the back-wall branch set type; the other branches leave it
                // unchanged.
                retObj = chartObj.PlotArea;
                type = "绘图区";
            }
            //背景墙：三维图表所独有的属性
            else if (Define1.Contains("背景墙："))
            {
                retObj = chartObj.BackWall;
                type = "背景墙";
            }
            //图表区(ChartArea):图标区是指包括图表、图例、标题以及其他所有图表组件在内的整张图表
            else if (Define1.Contains("图表区："))
            {
                retObj = chartObj.ChartArea;
            }
            //系列:系列是一组相关的数据点（通常在工作表的行或列中排列的数据）
            else if (Define1.Contains("系列："))
            {
                retObj = chartObj.SeriesCollection(Find_SeriesIndex) as object;
            }
            //数据点:数据点是代表单个数字的单元格
            else if (Define1.Contains("数据点："))
            {
                // This branch returns the single point at Find_SeriesPoints within the series at
                // Find_SeriesIndex.
                retObj = (chartObj.SeriesCollection(Find_SeriesIndex) as dynamic).Points(Find_SeriesPoints) as object;
            }
            //数据标签:数据标签为数据点提供附加信息。数据标签可显示数据表中的值、类别名、百分比和其他可用项
            else if (Define1.Contains("数据标签："))
            {
                // Reads the DataLabel of the same point the data-point branch selects, with
                // members resolved through dynamic at run time.
                retObj = (chartObj.SeriesCollection(Find_SeriesIndex) as dynamic).Points(Find_SeriesPoints).DataLabel;
            }
            return retObj;
        }
    }//class end
}//namespace end
