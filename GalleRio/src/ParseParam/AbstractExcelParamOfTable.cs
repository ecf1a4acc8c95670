namespace GalleRio.ParseParam
{
    /// <summary>
    /// 参数：表格（Table，即 ListObject），PropKey 取自 ExcelTableEnu
    /// </summary>
    abstract class AbstractExcelParamOfTable : IFindParseParam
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
        /// 表格序号（约定属性 FindTableIndex）
        /// </summary>
        public int FndTableIndex { get; set; }
    }
}
