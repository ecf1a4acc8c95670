namespace Wellazo
{
    public enum FloatCompareMethod
    {
        /// <summary>
        /// Value 0 and the default method of IFloatComparable.CompareTo.
        /// </summary>
        ScaleRound,

        /// <summary>
        /// 相对误差 根据数量级的大小的误差
        /// </summary>
        Relative,

        /// <summary>
        /// 绝对误差，固定精度的误差
        /// </summary>
        Absolute,
    }
}
