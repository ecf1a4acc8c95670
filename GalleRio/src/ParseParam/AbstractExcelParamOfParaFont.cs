namespace GalleRio.ParseParam
{
    /// <summary>
    /// 参数：单元格格式及排序、筛选、数据验证（ParaFont），PropKey 取自 ExcelParaFontEnu
    /// </summary>
    abstract class AbstractExcelParamOfParaFont : IFindParseParam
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
        /// 行（单元格或区域）
        /// </summary>
        public string Row { get; set; }

        /// <summary>
        /// 列
        /// </summary>
        public string Col { get; set; }

        /// <summary>
        /// 排序条件序号
        /// </summary>
        public int SortIndexNum { get; set; }
    }
}
