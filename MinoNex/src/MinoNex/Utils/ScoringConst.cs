using System;
using System.Globalization;

namespace MinoNex.Utils
{
    /// <summary>
    /// 评分常量与单位换算：DalmeNo 的 ScoringConst（PointsToCm_Mm_Inch、SetFindParam 等），
    /// 加上 WPS 文字评分用到的磅转毫米与字号整理。
    /// </summary>
    public class ScoringConst : DalmeNo.Utils.ScoringConst
    {
        /// <summary>
        /// 将磅转换成毫米（1mm=2.835磅），保留2位小数。例如 595.3 磅（A4 宽）得 209.98。
        /// </summary>
        public static double PToMm(float src)
        {
            return Math.Round(src / 2.835, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// 整理 WPS 返回的字号文本：数值取到最近的半磅（WPS 给出的字号带浮点误差，如 10.4999），
        /// 去掉多余的小数位；不是数值的文本（如混合字号的“混合型”）原样保留。
        /// </summary>
        public static void Wps_FontNumb(ref string fontSize)
        {
            double size;
            if (double.TryParse(fontSize, NumberStyles.Float, CultureInfo.CurrentCulture, out size))
            {
                fontSize = (Math.Round(size * 2, MidpointRounding.AwayFromZero) / 2).ToString();
            }
        }
    }
}
