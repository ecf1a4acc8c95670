/*
 * Static helpers that convert point and twip sizes into millimetres, centimetres or inches and
 * build comma-separated result strings. Numeric text in those strings is rounded to two decimals.
 * JoinToString always appends a trailing comma, and RemoveLastSplitChar strips one afterwards.
 */
using System;
using System.Linq;
using System.Text;

namespace GalleRio.Utils
{
   /// <summary>
   /// 公共方法类
   /// </summary>
    class ScoringConst
    {

        /// <summary>
        /// 转换（数值大小）  
        /// </summary>
        /// <param name="PointsNumb"></param>
        /// <param name="transType">毫米，厘米，磅，英寸</param>
        /// <returns></returns>
        public static double PointsToCm_Mm_Inch(float PointsNumb, string transType)
        {
            double number = 0;

            // Worked example for 72 points: 毫米 gives 25.4, 厘米 gives 2.54, 英寸 gives 1. Any other
            // transType returns 0.
            switch (transType)
            {

                case "毫米":
                    number =Math.Round( PointsNumb / 2.835,2,MidpointRounding.AwayFromZero);
                    break;
                case "厘米":
                    number = Math.Round(PointsNumb / 28.35,2,MidpointRounding.AwayFromZero);
                    break;
                case "磅":
                    number =Math.Round(PointsNumb,2,MidpointRounding.AwayFromZero);
                    break;
                case "英寸":
                    number = Math.Round(PointsNumb / 72f,2,MidpointRounding.AwayFromZero);
                    break;
            }
            return number;
        }

        /// <summary>
        /// 计算页面设置中行字符数和列字符数信息（cm）
        /// </summary>
        /// <param name="srcData"></param>
        /// <returns></returns>
        public static double ConvertToCm(short srcData)
        {
            // 1440 per inch times 2.54 cm per inch: 1440 gives 2.54, and 567 gives 1.0 after
            // rounding to three places.
            return Math.Round(srcData * 2.54 / 1440, 3, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// 字符串转换为整数，空字符串返回0
        /// </summary>
        /// <param name="strSrc"></param>
        /// <returns></returns>
        public static int SetFindParam(string strSrc)
        {
            if ( string.IsNullOrEmpty(strSrc))
            {
                return 0;
            }
            // Text that is not a whole number, such as "1.5", makes Convert.ToInt32 throw.
            return Convert.ToInt32(strSrc);

        }

        /// <summary>
        /// 去掉最后“，”
        /// </summary>
        /// <param name="strSrc"></param>
        /// <returns></returns>
        public static string RemoveLastSplitChar(string strSrc)
        {
            if (string.IsNullOrEmpty(strSrc))
            {
                return strSrc;
            }

            // Only one trailing comma is removed: "a,b,," becomes "a,b,".
            if (strSrc.EndsWith(","))
            {
                return strSrc.Substring(0, strSrc.Length - 1);
            }
            return strSrc;

        }



        /// <summary>
        /// 合并item，并保留数值小数点2位输出
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="item"></param>
        public static void JoinToString(StringBuilder sb, Object item)
        {
            // Item must not be null. Numeric text such as "3.14159" is appended as "3.14,". This
            // Math.Round call uses the default midpoint rule, not AwayFromZero as elsewhere here.
            if(IsNumeric(item.ToString())==true)
            {
                sb.Append(Math.Round(double.Parse(item.ToString()), 2) + ",");
            }
            else
            {
                sb.Append(item.ToString() + ",");
            }

        }

        /// <summary>
        /// 判断字符串型数字（包括小数）
        /// </summary>
        /// <param name="strSrc"></param>
        /// <returns></returns>
        public static bool IsNumeric(string strSrc)
        {
            if (string.IsNullOrEmpty(strSrc))
            {
                return false;
            }

            double output = 0;
            // Parsing uses the current culture and also accepts forms such as "1e3".
            if (double.TryParse(strSrc, out output))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 将某整形数据（如行字符数、列字符数等）转换为厘米
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static double PToCm(float src)
        {
            // Same as the 厘米 branch above: 28.35 points give 1 cm.
            return Math.Round(src / 28.35, 2, MidpointRounding.AwayFromZero);
        }


    }
}
