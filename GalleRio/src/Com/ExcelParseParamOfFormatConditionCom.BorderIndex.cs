/*
 * Converts the program's own border enumeration into the Excel interop border index used by
 * format-condition parsing.
 */
using GalleRio.ParseParam;
using Microsoft.Office.Interop.Excel;

namespace GalleRio.Com
{
    /// <summary>
    /// ExcelParseParamOfFormatCondition
    /// </summary>
    partial class ExcelParseParamOfFormatConditionCom : AbstractExcelParseParamOfFormatCondition
    {
        /// <summary>
        /// Translates one BorderEnu value with a single switch and has no side effects, so callers
        /// may use it anywhere a border index is needed.
        /// </summary>
        static public XlBordersIndex GetBorderStyle(BorderEnu BEnu)
        {
            // The enum's zero value is preset and returned unchanged for any BorderEnu value that
            // no case below matches.
            XlBordersIndex resO = default(XlBordersIndex);
            switch(BEnu)
            {
                // XlInBorder and xlInsideHorizontal both yield xlInsideHorizontal, so the result
                // cannot be mapped back to a unique input.
                case BorderEnu.XlInBorder:
                    resO = XlBordersIndex.xlInsideHorizontal;
                    break;
                case BorderEnu.xlInsideHorizontal:
                    resO = XlBordersIndex.xlInsideHorizontal;
                    break;
                case BorderEnu.xlinsidevertical:
                    resO = XlBordersIndex.xlInsideVertical;
                    break;
                case BorderEnu.xldiagonaldown:
                    resO = XlBordersIndex.xlDiagonalDown;
                    break;
                case BorderEnu.xldiagonalup:
                    resO = XlBordersIndex.xlDiagonalUp;
                    break;
                case BorderEnu.xledgebottom:
                    resO = XlBordersIndex.xlEdgeBottom;
                    break;
                case BorderEnu.xledgeleft:
                    resO = XlBordersIndex.xlEdgeLeft;
                    break;
                case BorderEnu.xledgeright:
                    resO = XlBordersIndex.xlEdgeRight;
                    break;
                case BorderEnu.xledgetop:
                    resO = XlBordersIndex.xlEdgeTop;
                    break;
            }
            // Only one case can match, so the result is either that case's index or the preset
            // zero value.
            return resO;
        }
    }
}
