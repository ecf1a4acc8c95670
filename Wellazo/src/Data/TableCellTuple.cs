namespace Wellazo.Data
{
    /// <summary>
    /// 表格单元格元组
    /// </summary>
    /// <typeparam name="TR">行标识类型</typeparam>
    /// <typeparam name="TC">列标识类型</typeparam>
    /// <typeparam name="V">单元格数据类型</typeparam>
    /// <typeparam name="S">来源类型</typeparam>
    public class TableCellTuple<TR, TC, V, S>
    {
        /// <summary>
        /// 获取或者设置来源
        /// </summary>
        public S Source { get; set; }
        /// <summary>
        /// 获取或者设置行标识
        /// </summary>
        public TR Row { get; set; }
        /// <summary>
        /// 获取或者设置列标识
        /// </summary>
        public TC Column { get; set; }
        /// <summary>
        /// 获取或者设置单元格数据
        /// </summary>
        public V CellValue { get; set; }
    }
}
