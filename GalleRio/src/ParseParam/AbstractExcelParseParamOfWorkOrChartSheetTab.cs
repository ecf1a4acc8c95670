namespace GalleRio.ParseParam
{
    /// <summary>
    /// 参数：工作表或图表工作表（Sheet），PropKey 取自 WorkOrChartSheetTabEnu
    /// </summary>
    abstract class AbstractExcelParseParamOfWorkOrChartSheetTab : IFindParseParam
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
        /// 工作表个数
        /// </summary>
        public int SheetNum { get; set; }
    }
}
