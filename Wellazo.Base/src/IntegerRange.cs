namespace Wellazo
{
    /// <summary>
    /// 整数范围。负的端点从长度的末尾倒数，-1为最后一个。
    /// </summary>
    public class IntegerRange : Range<int>
    {
        public IntegerRange(int min, int max, IntervalType intervalType = IntervalType.Closed) : base(min, max, intervalType)
        {
        }

        /// <summary>
        /// 在长度为len的序列中，v是否在范围内。
        /// </summary>
        public bool In(int v, int len)
        {
            var min = Min >= 0 ? Min : len + Min;
            var max = Max >= 0 ? Max : len + Max;
            return new Range<int>(min, max, IntervalType).In(v);
        }

        /// <summary>
        /// 解析"起-止"形式的闭区间，如"4-6"。
        /// </summary>
        public static bool TryParse(string s, out IntegerRange range)
        {
            range = null;
            var segs = s?.Split('-');
            if (segs == null || segs.Length != 2 || !int.TryParse(segs[0].Trim(), out var min) || !int.TryParse(segs[1].Trim(), out var max))
                return false;
            range = new IntegerRange(min, max, IntervalType.Closed);
            return true;
        }
    }
}
