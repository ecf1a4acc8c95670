namespace GalleRio.ParseParam
{
    /// <summary>
    /// 参数：单元格/区域查找（ParaFind），PropKey 取自 ExcelParaFindEnum
    /// </summary>
    abstract class AbstractExcelParseParamOfParaFind : IFindParseParam
    {
        /// <summary>
        /// 工作表名称
        /// </summary>
        public string SheetName { get; set; }

        /// <summary>
        /// 工作表名称不存在时按位置（从1起）取工作表
        /// </summary>
        public int SheetNameAlias { get; set; }

        /// <summary>
        /// 起始单元格，如 A1
        /// </summary>
        public string Row { get; set; }

        /// <summary>
        /// 结束单元格；为空时只取 Row
        /// </summary>
        public string Range { get; set; }

        /// <summary>
        /// 查找参数
        /// </summary>
        public string FindParams { get; set; }

        /// <summary>
        /// 查找结果（约定属性 FindReault）
        /// </summary>
        public string FindResult { get; set; }

        /// <summary>
        /// 查找内容（约定属性 Find）
        /// </summary>
        public string FindContent { get; set; }

        /// <summary>
        /// 表序号（约定属性 FindTableIndex）
        /// </summary>
        public int SheetIndex { get; set; }

        /// <summary>
        /// 边框位置
        /// </summary>
        public BorderEnu BorderType { get; set; }

        /// <summary>
        /// 格式字符串
        /// </summary>
        public string FormatString { get; set; }
    }
}
