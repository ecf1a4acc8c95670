using Wellazo.Measurements;
using Wellazo.OpenXml;

namespace Wellazo.Exams.Scores.Offices
{
    /// <summary>
    /// 尺寸帮助器
    /// </summary>
    public static class SizeHelper
    {

        /// <summary>
        /// 得到计量单位
        /// </summary>
        /// <param name="value">定点值</param>
        /// <returns></returns>
        public static Measure<OfficeLinearUnit> GetMeasure(uint value)
        {
            // Divides in double, so nothing is truncated: 30 gives 1.5 and 240 gives 12.
            return new Measure<OfficeLinearUnit>(value / 20D);
        }
        /// <summary>
        /// 得到计量单位
        /// </summary>
        /// <param name="value">定点值</param>
        /// <returns></returns>
        public static Measure<OfficeLinearUnit> GetMeasure(int value)
        {
            return new Measure<OfficeLinearUnit>(value / 20D);
        }

    }
}
