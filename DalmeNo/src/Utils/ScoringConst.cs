/*
 * Static helpers for unit conversion and small string tasks: points to millimetres, centimetres or
 * inches, twips to centimetres, numeric checks, and building comma-joined value lists.
 * JoinToString appends each value with a trailing comma, and RemoveLastSplitChar drops the last
 * comma once the list is built.
 */
using System;
using System.Text;

namespace DalmeNo.Utils 
{
    public class ScoringConst
    {
        #region 磅与厘米转换（1cm=28.35磅）
        /// <summary>
        /// 磅转厘米公式（exceldna返回表格的绝对单位是磅）
        /// </summary>
        /// <param name="PointsNumb"></param>
        /// <param name="transType"></param>
        /// <returns></returns>
        public static double PointsToCm_Mm_Inch(float PointsNumb, string transType)
        {
            double rtnVal = 0;
            // Uses 28.35 points per centimetre, 2.835 per millimetre and 72 per inch, rounding to
            // two decimals with halves away from zero. For example, 100 points in 厘米 gives 100 /
            // 28.35 = 3.527, rounded to 3.53. Any other transType returns 0.
            switch (transType)
            {
                case "毫米":
                    rtnVal = Math.Round(PointsNumb / 2.835, 2, MidpointRounding.AwayFromZero);
                    break;
                case "厘米":
                    rtnVal = Math.Round(PointsNumb / 28.35, 2, MidpointRounding.AwayFromZero);
                    break;
                case "磅":
                    rtnVal = Math.Round((double)PointsNumb, 2, MidpointRounding.AwayFromZero);
                    break;
                case "英寸":
                    rtnVal = Math.Round(PointsNumb / 72F, 2, MidpointRounding.AwayFromZero);
                    break;
            }
            return rtnVal;
        }
        #endregion
        /// <summary>
        /// 把1440分之一英寸转化为以厘米为单位   exceldna返回表格的绝对单位是磅
        /// </summary>
        /// <returns></returns>
        public static double ConvertToCm(short srcData)
        {
            // Multiplies by 2.54 / 1440 and rounds to three decimals, so 1440 gives 2.54 and 567
            // gives 1.
            return Math.Round(srcData * 2.54 / 1440, 3, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// 解析判定类型
        /// </summary>
        /// <param name="strSrc"></param>
        /// <returns></returns>
        public static int SetFindParam(string strSrc)
        {
            if (string.IsNullOrEmpty(strSrc))
            {
                return 0;
            }
            else
            {
               // Convert.ToInt32 throws FormatException for non-numeric text such as abc, while
               // null or empty text yields 0.
               return Convert.ToInt32(strSrc);
            }
        }

        /// <summary>
        /// 去除最后一个分隔点
        /// </summary>
        /// <returns></returns>
        public static string RemoveLastSplitChar(string strSrc)
        {
            if (string.IsNullOrEmpty(strSrc))
            {
                return strSrc;
            }
            // Only one trailing comma is removed, so a,b,, becomes a,b, with one comma left.
            if (strSrc.EndsWith(","))
            {
                return strSrc.Substring(0, strSrc.Length - 1);
            }
            return strSrc;
        }


        /// <summary>
        /// 数值型保留2位小数
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="item"></param>
        public static void JoinToString(System.Text.StringBuilder sb, object item)
        {
            if (IsNumeric(item.ToString()))
            {
                // Math.Round here uses its default to-even rule for midpoints, unlike the
                // away-from-zero rounding elsewhere in this class. For example, 3.14159 is
                // appended as 3.14 followed by a comma.
                sb.Append(Math.Round((double.Parse(item.ToString())), 2) + "," );
            }
            else
            {
                sb.Append(item.ToString() + ",");
            }
        }

        public static bool IsNumeric(string strSrc)
        {
            if (string.IsNullOrEmpty(strSrc))
            {
                return false;
            }
            double Num;
            // double.TryParse uses the current culture, so the accepted decimal separator follows
            // the machine settings.
            if (double.TryParse(strSrc, out Num))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 将磅转换成厘米
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static double PToCm(float src)
        {
            // Gives the same result as PointsToCm_Mm_Inch with 厘米, so 56.7 points gives 2.
            return Math.Round(src / 28.35, 2,MidpointRounding.AwayFromZero);
        }
    }
}
