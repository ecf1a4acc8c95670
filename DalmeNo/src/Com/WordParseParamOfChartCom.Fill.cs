/*
 * Reads the fill settings of a Word chart through COM interop and turns them into one text value.
 * GetChartFill gets the chart's object and id from GetChartObject. It then checks Define1 for each
 * requested property name and appends the matching values in a fixed order, each followed by a
 * pipe. A hidden fill, or any failure while reading, gives a no-fill message naming the chart id
 * instead.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;
using Office = Microsoft.Office.Core;
using x14 = DocumentFormat.OpenXml.Office2010.Excel;
using Microsoft.Office.Interop.Word;

using DalmeNo.ParseParam;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.Office.CustomUI;
using DrawingML = DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Wordprocessing;
namespace DalmeNo.Com
{
    /// <summary>
    /// 解析图表参数
    /// </summary>
    internal partial class WordParseParamOfChartCom : AbstractWordParseParamOfChart
    {
        #region 私有方法
        /// <summary>
        /// 图表设置 -> 填充）
        /// </summary>
        /// <param name="chartObj"></param>
        /// <returns></returns>
        private String GetChartFill(Microsoft.Office.Interop.Word.Chart chartObj)
        {
            string str = "";
            string chartId = "";
            // GetChartObject sets chartId through ref; when it returns null, the method returns
            // the empty string.
            dynamic obj = GetChartObject(chartObj, ref chartId);
            //region 填充
            if (obj != null)
            {
                try
                {
                    // Visible is compared as a number, and zero means the fill is hidden, which
                    // gives the no-fill message.
                    if (obj.Fill.Visible != 0)
                    {
                        if (Define1.Contains("图案填充"))
                        {
                            str = obj.Fill.Pattern.ToString();

                            // Enum.Parse accepts a member name or numeric text, ignoring case, and
                            // concatenation turns the result back into text; text that matches no
                            // member throws and lands in the catch.
                            string pattern = Enum.Parse(typeof(Office.MsoPatternType), str, true) + "";
                            str = pattern + "|";
                        }
                        if (Define1.Contains("前景色"))
                        {
                            string foreColor = obj.Fill.ForeColor.RGB.ToString() + "";
                            str = str + foreColor + "|";
                        }
                        if (Define1.Contains("填充类型"))
                        {
                            string fillType = obj.Fill.Type.ToString() + "";
                            string fillType_name = "";
                            // Codes 4 and 6 share one label, and any other code is kept as its raw
                            // text. For example, a foreground of 255 and a type of 1 give
                            // "255|纯色填充|".
                            switch (fillType)
                            {
                                case "1":
                                    fillType_name = "纯色填充";
                                    break;
                                case "3":
                                    fillType_name = "渐变填充";
                                    break;
                                case "4":
                                case "6":
                                    fillType_name = "图片或纹理填充";
                                    break;
                                case "2":
                                    fillType_name = "图案填充";
                                    break;
                                default:
                                    fillType_name = fillType;
                                    break;
                            }
                            str = str + fillType_name + "|";
                        }
                        if (Define1.Contains("边框") && Define1.Contains("边框颜色"))
                        {
                            string bordColor = obj.Border.Color.ToString() + "";
                            str = str + bordColor + "|";
                        }
                    }
                    else
                    {
                        str = string.Format("图表{0}无填充", chartId);
                    }
                }
                catch
                {
                    // Any exception from the dynamic COM calls gives the same no-fill message and
                    // drops the fields already collected.
                    str = string.Format("图表{0}无填充", chartId);
                }
            }
            //endregion
            return str;
        }
        #endregion
    }
}
