namespace GalleRio.ParseParam
{
    /// <summary>
    /// 参数：单元格边框（Border），PropKey 取自 ExcelBorderEnu
    /// </summary>
    abstract class AbstractExcelParseParamOfBorder : IFindParseParam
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
        /// 起始单元格
        /// </summary>
        public string Row { get; set; }

        /// <summary>
        /// 结束单元格
        /// </summary>
        public string Range { get; set; }

        /// <summary>
        /// 边框位置
        /// </summary>
        public BorderEnu BorderType { get; set; }
    }
}
