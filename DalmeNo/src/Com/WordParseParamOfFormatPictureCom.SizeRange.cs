/*
 * Tests a Word shape's width and height, converted with ScoringConst.PToCm, against inclusive
 * "min-max" strings; each test runs only when Define2 or Define3 is set.
 */
using System;
using Word = Microsoft.Office.Interop.Word;
using Microsoft.Office.Core;
using DalmeNo.Utils;

namespace DalmeNo.Com
{
    partial class WordParseParamOfFormatPictureCom : DalmeNo.ParseParam.AbstractWordParseParamOfFormatPicture
    {

        /// <summary>
        /// 判断形状是否在宽度和高度范围之内
        /// </summary>
        /// <param name="s">Word.Shape</param>
        /// <param name="ruleWidth">宽度范围</param>
        /// <param name="ruleHeight">高度范围</param>
        /// <returns>如果在范围之内返回true</returns>
        private bool IsRuleShapeBySize(dynamic s, string ruleWidth, string ruleHeight)
        {
            // Starts true, so a dimension whose Define field is empty sets no limit; either
            // failing check makes the result false.
            bool ret = true;
            if (!string.IsNullOrEmpty(Define2))
            {
                double val = ScoringConst.PToCm(s.Width);
                // Splits at the first hyphen, so "2-5" gives min 2 and max 5; without a hyphen,
                // Substring throws.
                double minval = Convert.ToDouble(ruleWidth.Substring(0, ruleWidth.IndexOf("-")));
                double maxval = Convert.ToDouble(ruleWidth.Substring(ruleWidth.IndexOf("-") + 1));
                // Both bounds are inclusive: a width of 5 against "2-5" passes.
                if (val >= minval && val <= maxval)
                {
                    ;
                }
                else
                {
                    ret = false;
                }
            }
            if (!string.IsNullOrEmpty(Define3))
            {
                // Height is parsed and compared the same way as width.
                double val = ScoringConst.PToCm(s.Height);
                double minval = Convert.ToDouble(ruleHeight.Substring(0, ruleHeight.IndexOf("-")));
                double maxval = Convert.ToDouble(ruleHeight.Substring(ruleHeight.IndexOf("-") + 1));
                if (val >= minval && val <= maxval)
                {
                    ;
                }
                else
                {
                    ret = false;
                }
            }
            return ret;
        }
    }
}
