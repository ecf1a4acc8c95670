namespace GalleRio.ParseParam
{
    /// <summary>
    /// 参数：数据透视表（PivotTable），PropKey 取自 ExcelPivoTableEnu
    /// </summary>
    abstract class AbstractExcelParamOfPivotTable : IFindParseParam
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
        /// 字段名称
        /// </summary>
        public string ExcelFieldName { get; set; }

        /// <summary>
        /// 筛选序号
        /// </summary>
        public int FilterIndexNum { get; set; }

        /// <summary>
        /// 数据透视表序号（从1起）
        /// </summary>
        public int PivotTablesNum { get; set; }

        /// <summary>
        /// 字段类型（行、列、数据、页）
        /// </summary>
        public string ExcelFieldType { get; set; }

        /// <summary>
        /// 源字段名称
        /// </summary>
        public string SourceName { get; set; }

        /// <summary>
        /// 数据透视表所在区域；为空时按序号取
        /// </summary>
        public string Range { get; set; }

        /// <summary>
        /// 单元格（约定属性 Row）
        /// </summary>
        public string Cell { get; set; }

        /// <summary>
        /// 查找值
        /// </summary>
        public string Find { get; set; }
    }
}
