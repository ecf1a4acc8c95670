namespace LorreLio.ParseParam
{
    /// <summary>
    /// 边框检查（Border）的属性键：PropKey 按名称（不区分大小写）解析，未知名称即 NotSupport
    /// </summary>
    internal enum KsEtBorderEnum
    {
        NotSupport,
        /// <summary>
        /// 线型（Border.LineStyle）
        /// </summary>
        LineStyle,
        /// <summary>
        /// 线宽（Border.Weight）
        /// </summary>
        LineWeight
    }
}
