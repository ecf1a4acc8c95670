namespace LorreLio.ParseParam
{
    /// <summary>
    /// 图表检查（Chart）的属性键：PropKey 按名称（不区分大小写）解析，未知名称即 NotSupport
    /// </summary>
    internal enum KsEtChartEnum
    {
        NotSupport,
        /// <summary>
        /// 图表类型（Chart.ChartType）
        /// </summary>
        ChartType,
        /// <summary>
        /// 是否有标题
        /// </summary>
        HasTitle,
        /// <summary>
        /// 标题文字
        /// </summary>
        ChartTitle,
        /// <summary>
        /// 系列个数
        /// </summary>
        SeriesCount,
        /// <summary>
        /// 第 Find_SeriesIndex 个系列的名称
        /// </summary>
        SeriesName,
        /// <summary>
        /// 该系列第 Find_SeriesXValueIndex 个值
        /// </summary>
        SeriesValue,
        /// <summary>
        /// 该系列第 Find_SeriesXValueIndex 个分类（X）值
        /// </summary>
        SeriesXValue
    }
}
