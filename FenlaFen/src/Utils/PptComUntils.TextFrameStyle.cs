/*
 * Reads formatting from a PowerPoint text frame through late-bound COM and returns it as
 * '|'-separated label:value segments. FindTextFrameStyle scans the propName selector for keywords.
 * Text-box keywords read the frame's vertical anchor and orientation. Font keywords read Font2
 * properties of the range that Find returns for the search string. Segments are appended in the
 * code's fixed order, whatever order the keywords have in propName.
 */
using Microsoft.Office.Core;
using System;
using System.Linq;

namespace FenlaFen.Utils
{
    internal partial class PptComUntils
    {


        /// <summary>
        /// 查找形状文本样式
        /// </summary>
        public static string FindTextFrameStyle(dynamic txtFrame, string find, string propName)
        {
            string sRet = "";

            if (propName.Contains("文本框"))
            {
                dynamic txtRang = null;
                // With a search string, the frame is used only when it has text and Find locates
                // the string; an empty search string uses the frame unconditionally.
                if (!string.IsNullOrEmpty(find))
                {
                    if ((MsoTriState)txtFrame.HasText == MsoTriState.msoTrue)
                    {
                        TextRange2 textRange2 = txtFrame.TextRange.Find(find);
                        if (txtFrame.TextRange.Find(find) != null)
                        {
                            txtRang = txtFrame;
                        }
                    }
                }
                else
                {
                    txtRang = txtFrame;
                }

                // Stays null when the search fails, so no text-box segments are added.
                if (txtRang != null)
                {
                    if (propName.Contains("垂直对齐方式"))
                        sRet += string.Format("垂直对齐方式:{0}|",
                                ((Microsoft.Office.Core.MsoVerticalAnchor)txtRang.VerticalAnchor).ToString());

                    if (propName.Contains("文字方向"))
                        sRet += string.Format("文字方向:{0}|",
                                ((Microsoft.Office.Core.MsoTextOrientation)txtRang.Orientation).ToString());

                }
            }


            if (propName.Contains("字体设置") && (MsoTriState)txtFrame.HasText == MsoTriState.msoTrue)
            {
                TextRange2 textRange2 = txtFrame.TextRange.Find(find);

                if (textRange2 != null)
                {
                    Microsoft.Office.Core.Font2 fn = textRange2.Font;

                    if (propName.Contains("NameFarEast"))
                        sRet += string.Format("字体：{0}|", fn.NameFarEast);

                    if (propName.Contains("西文字体"))
                        sRet += string.Format("字体：{0}|", fn.NameAscii);

                    if (propName.Contains("字号"))
                        sRet += string.Format("字号：{0}|", fn.Size.ToString());

                    if (propName.Contains("加粗"))
                        sRet += string.Format("加粗：{0}|", fn.Bold == MsoTriState.msoTrue ? "true" : "false");

                    // Alignment comes from the whole frame's paragraph format, not from the
                    // matched range.
                    if (propName.Contains("对齐"))
                        sRet += string.Format("对齐：{0}|",
                                txtFrame.TextRange.ParagraphFormat.Alignment.ToString());

                }
            }

            // Drops the final separator, so asking for 字号 and 加粗 on 18-point bold text gives
            // 字号：18|加粗：true, and a request with no matching keywords gives an empty string.
            return sRet.Trim('|');
        }


    }
}
