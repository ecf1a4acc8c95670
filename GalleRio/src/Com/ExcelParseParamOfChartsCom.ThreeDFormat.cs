/*
 * Reads the 3-D format of a chart element and turns the parts that Define1 asks for into
 * label:value entries, each ending in a pipe. GetChartObject picks the element and reports its
 * type name through chartType. Each keyword test on Define1 then appends one entry. Any failure
 * while reading the format replaces the whole result with a no-effect message.
 */
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Core;
using System;
using System.Linq;

namespace GalleRio.Com
{
    /// <summary>
    /// 解析图表数据COM
    /// </summary>
    partial class ExcelParseParamOfChartsCom : GalleRio.ParseParam.AbstractExcelParseParamOfCharts
    {
        /// <summary>
        /// 解析图表格式
        /// </summary>
        /// <param name="chartObj">图表对象</param>
        /// <returns></returns>
        string GetChartFormat(Microsoft.Office.Interop.Excel.Chart chartObj)
        {
            string chartType = "";
            // chartType is filled by GetChartObject and is used only in the failure message below.
            dynamic chartObject = GetChartObject(chartObj, ref chartType);
            string strResult = "";
            // With no chart object the method returns an empty string, not the failure message.
            if (chartObject != null)
            {
                try
                {
                    // Nothing is produced unless the 3-D format keyword is present, so an empty
                    // result can also mean that nothing was requested.
                    if (Define1.Contains("三维格式"))
                    {
                        if (Define1.Contains("顶部棱台"))
                        {
                            // The type, width and height keywords are shared by the top and bottom
                            // bevel blocks, so when both bevels are named, each requested property
                            // is reported for both. Example: keys 三维格式, 顶部棱台 and 类型 give only
                            // 顶部棱台类型:<bevel name>|.
                            if (Define1.Contains("类型"))
                                strResult += string.Format("顶部棱台类型:{0}|", ((MsoBevelType)chartObject.Format.ThreeD.BevelTopType).ToString());
                            if (Define1.Contains("宽度"))
                                strResult += string.Format("顶部棱台宽度:{0}|", chartObject.Format.ThreeD.BevelTopInset.ToString());
                            if (Define1.Contains("高度"))
                                strResult += string.Format("顶部棱台高度:{0}|", chartObject.Format.ThreeD.BevelTopDepth.ToString());
                        }
                        if (Define1.Contains("底部棱台"))
                        {
                            if (Define1.Contains("类型"))
                                strResult += string.Format("底部棱台类型:{0}|", ((MsoBevelType)chartObject.Format.ThreeD.BevelBottomType).ToString());
                            if (Define1.Contains("宽度"))
                                strResult += string.Format("底部棱台宽度:{0}|", chartObject.Format.ThreeD.BevelBottomInset.ToString());
                            if (Define1.Contains("高度"))
                                strResult += string.Format("底部棱台高度:{0}|", chartObject.Format.ThreeD.BevelBottomDepth.ToString());
                        }
                        // Depth is reported only when both keywords match.
                        if (Define1.Contains("深度") && Define1.Contains("棱台深度"))
                            strResult += string.Format("深度:{0}|", chartObject.Format.ThreeD.Depth.ToString());
                        if (Define1.Contains("曲面图"))
                        {
                            if (Define1.Contains("曲面图大小"))
                                strResult += string.Format("曲面图大小:{0}|", chartObject.Format.ThreeD.ContourWidth.ToString());
                            if (Define1.Contains("曲面图颜色"))
                                strResult += string.Format("曲面图颜色:{0}|", chartObject.Format.ThreeD.ContourColor.RGB.ToString());
                        }
                        if (Define1.Contains("材料"))
                            strResult += string.Format("材料:{0}|", chartObject.Format.ThreeD.PresetMaterial.ToString());
                    }
                }
                catch {
                    // Entries appended before the failure are discarded, not kept alongside the
                    // message.
                    strResult = string.Format("图表{0}无效果", chartType);
                }
            }
            return strResult;
        }
    }
}
