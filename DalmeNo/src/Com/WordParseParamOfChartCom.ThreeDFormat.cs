/*
 * Reads 3-D bevel, depth and material settings from a chart element in Word through COM and
 * returns them as one pipe-separated string. GetChartObject supplies the element and its name, and
 * Define1 acts as a keyword filter: each setting is added only when Define1 contains its keywords.
 * If any property read throws, the whole result becomes a message naming the element.
 */
using System;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using A = DocumentFormat.OpenXml.Drawing;
using Drawing = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using P = DocumentFormat.OpenXml.Presentation;
using Word = Microsoft.Office.Interop.Word;
using Office = Microsoft.Office.Core;

namespace DalmeNo.Com
{
    partial class WordParseParamOfChartCom : DalmeNo.ParseParam.AbstractWordParseParamOfChart
    {
        private string GetChartFormat(Word.Chart chartObj)
        {
            string name = "";
            // name is filled in by GetChartObject and only used in the failure message; f is
            // dynamic, so every property read below is late-bound and fails only at run time.
            dynamic f = GetChartObject(chartObj, ref name);
            string result = "";

            // A null element gives an empty result.
            if (f != null)
            {
                try
                {
                    #region 三维格式
                    if (this.Define1.Contains("三维格式"))
                    {
                        if (this.Define1.Contains("顶部棱台"))
                        {
                            // Type, width and height keywords are checked separately from top and
                            // bottom, so a Define1 asking for both bevels plus a type reports both
                            // types.
                            if (this.Define1.Contains("类型"))
                            {
                                // The cast makes the enum name be formatted instead of its integer
                                // value.
                                result += string.Format("顶部棱台类型:{0}|", (Office.MsoBevelType)f.Format.ThreeD.BevelTopType);
                            }
                            if (this.Define1.Contains("宽度"))
                            {
                                result += string.Format("顶部棱台宽度:{0}|", f.Format.ThreeD.BevelTopInset.ToString());
                            }
                            if (this.Define1.Contains("高度"))
                            {
                                result += string.Format("顶部棱台高度:{0}|", f.Format.ThreeD.BevelTopDepth.ToString());
                            }
                        }

                        #region 棱台底部
                        if (this.Define1.Contains("底部棱台"))
                        {
                            if (this.Define1.Contains("类型"))
                            {
                                result += string.Format("底部棱台类型:{0}|", (Office.MsoBevelType)f.Format.ThreeD.BevelBottomType);
                            }
                            if (this.Define1.Contains("宽度"))
                            {
                                result += string.Format("底部棱台宽度:{0}|", f.Format.ThreeD.BevelBottomInset.ToString());
                            }
                            if (this.Define1.Contains("高度"))
                            {
                                result += string.Format("底部棱台高度:{0}|", f.Format.ThreeD.BevelBottomDepth.ToString());
                            }
                        }
                        // Only the longer keyword matters here, since any text containing it also
                        // contains the shorter one.
                        if (this.Define1.Contains("深度") && this.Define1.Contains("棱台深度"))
                        {
                            result += string.Format("深度:{0}|", f.Format.ThreeD.Depth.ToString());
                        }
                        if (this.Define1.Contains("材料"))
                        {
                            result += string.Format("材料:{0}|", f.Format.ThreeD.PresetMaterial.ToString());
                        }
                        #endregion
                        #endregion
                    }
                }
                catch
                {
                    // Discards any entries already collected before the failing read.
                    result = string.Format("图表{0}无效果", name);
                }
            }
            // Each entry ends with a pipe, so trimming drops the trailing one, e.g. "材料:x|"
            // becomes "材料:x".
            return result.Trim('|');
        }
    }
}
