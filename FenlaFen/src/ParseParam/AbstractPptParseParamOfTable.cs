namespace FenlaFen.ParseParam
{
    /// <summary>
    /// 幻灯片中的表格的查找参数
    /// </summary>
    abstract class AbstractPptParseParamOfTable : IFindParseParam
    {
        /// <summary>
        /// 幻灯片序号
        /// </summary>
        public int SlideNum { get; set; }

        /// <summary>
        /// 表格序号
        /// </summary>
        public int TableNum { get; set; }

        /// <summary>
        /// 目标表格行序号
        /// </summary>
        public int Row { get; set; }

        /// <summary>
        /// 目标列序号
        /// </summary>
        public int Col { get; set; }

        /// <summary>
        /// 所属类型（单元格内容的筛选方式）
        /// </summary>
        public int CellsType { get; set; }

        /// <summary>
        /// 链接的 Excel 文件名
        /// </summary>
        public string LinkedExcelName { get; set; }

        /// <summary>
        /// 匹配数量（第几个）
        /// </summary>
        public int Count { get; set; }
    }
}
