namespace GalleRio.ParseParam
{
    /// <summary>
    /// 参数：工作簿（Workbook），PropKey 取自 ExcelWorkbookEnum
    /// </summary>
    abstract class AbstractExcelParseParamOfWorkbook : IFindParseParam
    {
        /// <summary>
        /// 查找值（文件名、工作表名或属性名）
        /// </summary>
        public string Find { get; set; }

        /// <summary>
        /// 工作表位置（从1起）
        /// </summary>
        public int SheetNameAlias { get; set; }
    }
}
