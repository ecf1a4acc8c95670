/*
 * Describes a chart element's fill, border and line formatting as one pipe-separated string:
 * GetChartObject supplies the element and its kind label, and each section is added only when
 * Define1 contains that section's keyword. The element is read through dynamic COM access, so any
 * property that fails to read sends control to the catch, which reports no fill.
 */
using System;
using System.Linq;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Core;
using System.Drawing;

namespace GalleRio.Com
{
    internal partial class ExcelParseParamOfChartsCom : ParseParam.AbstractExcelParseParamOfCharts
    {

        #region 图表属性

        /// <summary>
        /// 取得图表的填充属性
        /// </summary>
        /// <param name="chartObj"></param>
        /// <returns></returns>
        private string GetChartFill(Excel.Chart chartObj)
        {
            string strRet = "";
            string strKind = "";

            // strKind is filled through ref with the element's kind label, which the no-fill
            // messages use; a null element skips every step and returns an empty string.
            dynamic serieCollection = GetChartObject(chartObj, ref strKind);
            if (serieCollection != null)
            {
                try
                {
                    // Office fill visibility is a tri-state value where 0 means false, so any
                    // nonzero value counts as visible.
                    if (serieCollection.Fill.Visible != 0)
                    {
                        if (Define1.Contains("图案填充"))
                        {
                            // Assigns rather than appends, so the pattern name is always the first
                            // item when requested.
                            strRet = Enum.Parse(typeof(MsoPatternType), serieCollection.Fill.Pattern.ToString(), true).ToString() + "|";
                        }
                        if (Define1.Contains("前景色"))
                        {
                            strRet += serieCollection.Fill.ForeColor.RGB.ToString() + "|";
                        }

                        if (Define1.Contains("线性方向"))
                        {
                            strRet += serieCollection.Fill.GradientStyle + "|" + serieCollection.Fill.GradientVariant;
                        }
                        if (Define1.Contains("填充类型"))
                        {
                            // Maps the fill-type codes 1, 2, 3, 4 and 6 to labels, with 4 and 6
                            // sharing one label; any other value is written as its raw text.
                            string type = serieCollection.Fill.Type.ToString();
                            string typename = "";
                            switch (type)
                            {
                                case "1":
                                    typename = "纯色填充";
                                    break;
                                case "3":
                                    typename = "渐变填充";
                                    break;
                                case "4":
                                case "6":
                                    typename = "图片或纹理填充";
                                    break;
                                case "2":
                                    typename = "图案填充";
                                    break;
                                default:
                                    typename = type;
                                    break;
                            }
                            strRet += typename + "|";
                        }
                        if (Define1.Contains("边框") && Define1.Contains("边框颜色"))
                        {
                            strRet += serieCollection.Border.Color.ToString() + "|";
                        }



                        // The line sub-keywords all contain 线条, so requesting any one of them also
                        // enters this section.
                        if (Define1.Contains("线条"))
                        {
                            string strline = "";
                            // A hidden line yields only 无线条, and the individual line properties
                            // are not read.
                            if (serieCollection.Format.Line.Visible == 0)
                            {
                                strline += "无线条|";
                            }
                            else
                            {
                                if (Define1.ToUpper().Contains("线条类型"))
                                {
                                    strline += string.Format("类型:{0}|", serieCollection.Format.Line.Style.ToString());
                                }
                                if (Define1.ToUpper().Contains("线条短划线类型"))
                                {
                                    strline += string.Format("短划线类型:{0}|", serieCollection.Format.Line.DashStyle.ToString());
                                }
                                if (Define1.ToUpper().Contains("线条宽度"))
                                {
                                    strline += string.Format("宽度:{0}|", serieCollection.Format.Line.Weight.ToString());
                                }
                                if (Define1.ToUpper().Contains("线条透明度"))
                                {
                                    strline += string.Format("透明度:{0}|", serieCollection.Format.Line.Transparency.ToString());
                                }
                                if (Define1.ToUpper().Contains("线条颜色"))
                                {
                                    strline += string.Format("颜色:{0}|", serieCollection.Format.Line.ForeColor.RGB.ToString());
                                }
                            }
                            // The label is always added inside this section, even when no line
                            // sub-keyword matched and strline is empty.
                            strRet += string.Format("线条形状边框：{0}", strline);
                        }
                    }
                    else
                    {
                        strRet = string.Format("图表{0}无填充", strKind);
                    }
                }
                catch
                {
                    // Any exception discards the items gathered so far and replaces them with the
                    // same no-fill message as an invisible fill.
                    strRet = string.Format("图表{0}无填充", strKind);
                }
            }
            // Removes leading and trailing separators only; for example, "3|255|" becomes "3|255".
            return strRet.Trim('|');
        }

        #endregion
    }
}
