/*
 * Builds a text value describing a picture shape's size or placement, read from the dynamic Word
 * shape `s`, with `wordFPEnu` choosing which value. Size cases take a numeric format string from
 * `Define3`. The alignment case joins the position parts that `Define1` asks for.
 */
using System;
using System.Linq;

using Microsoft.Office.Interop.Word;

using DalmeNo.ParseParam;
using DalmeNo.Utils;

namespace DalmeNo.Com
{
    partial class WordParseParamOfFormatPictureCom : AbstractWordParseParamOfFormatPicture
    {
        private string PicAttr(dynamic s, WordFormatPictureEnum wordFPEnu)
        {
            string returnStr = "";
            string define2 = "";
            // The format is the text after the "尺寸格式：" marker, up to the first "####". For
            // example, "尺寸格式：0.00####x" gives "0.00". Without the marker, `define2` stays empty,
            // so the values use default formatting.
            if (Define3.Contains("尺寸格式："))
            {
                string string1 = Define3.Substring(Define3.IndexOf("尺寸格式：") + "尺寸格式：".Length);
                define2 = string1.Split(new string[] { "####" }, StringSplitOptions.RemoveEmptyEntries)[0];
            }
            switch (wordFPEnu)
            {
                case WordFormatPictureEnum.PicWidth_CM:
                    // The width, height and size results end with "|", which the final `Trim('#')`
                    // keeps.
                    returnStr = (string)(returnStr + (ScoringConst.PToCm(s.Width).ToString(define2) + "|"));
                    break;
                case WordFormatPictureEnum.PicHeight_CM:
                    returnStr = (string)(returnStr + (ScoringConst.PToCm(s.Height).ToString(define2) + "|"));
                    break;
                case WordFormatPictureEnum.PicSize_CM:
                    returnStr = (string)(returnStr + String.Format("{0}*{1}|", ScoringConst.PToCm(s.Width).ToString(define2), ScoringConst.PToCm(s.Height).ToString(define2)));
                    break;
                case WordFormatPictureEnum.PicAlignment:
                    // Parts are appended in this fixed order, each followed by "#", whatever order
                    // the markers have in `Define1`.
                    if (Define1.Contains("相对于"))
                    {
                        returnStr = returnStr + ((WdRelativeVerticalPosition)s.RelativeVerticalPosition).ToString() + "#";
                        returnStr = returnStr + ((WdRelativeHorizontalPosition)s.RelativeHorizontalPosition).ToString() + "#";
                    }
                    if (Define1.Contains("水平对齐"))
                    {
                        // This offset is written in the shape's own units, while the margin values
                        // below go through `PToCm` without `define2`.
                        returnStr = (string)(returnStr + ((s.Left - s.LeftRelative).ToString() + "#"));
                    }
                    if (Define1.Contains("垂直对齐"))
                    {
                        returnStr = (string)(returnStr + ((s.Top - s.TopRelative).ToString() + "#"));
                    }
                    if (Define1.Contains("左边距"))
                    {
                        returnStr = (string)(returnStr + (ScoringConst.PToCm(s.Left).ToString() + "#"));
                    }
                    if (Define1.Contains("上边距"))
                    {
                        returnStr = (string)(returnStr + (ScoringConst.PToCm(s.Top).ToString() + "#"));
                    }
                    break;
                default:
                    break;
            }
            // Strips the trailing "#" from alignment output. Enum values with no case return "".
            return returnStr.Trim('#');
        }
    }
}
