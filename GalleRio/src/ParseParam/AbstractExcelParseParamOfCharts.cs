namespace GalleRio.ParseParam
{
    /// <summary>
    /// 参数：图表（Chart），PropKey 取自 ExcelChartsEnu
    /// </summary>
    abstract class AbstractExcelParseParamOfCharts : IFindParseParam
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
        /// 图表序号（从1起）
        /// </summary>
        public int FndChartIndex { get; set; }

        /// <summary>
        /// 系列序号（从1起）
        /// </summary>
        public int Find_SeriesIndex { get; set; }

        /// <summary>
        /// 数据点序号（从1起）
        /// </summary>
        public int Find_SeriesPoints { get; set; }

        /// <summary>
        /// 数据点格式（约定属性 PointsFormat）
        /// </summary>
        public string Find_SeriesPointsFormat { get; set; }

        /// <summary>
        /// 系列名称
        /// </summary>
        public string SeriesName { get; set; }

        /// <summary>
        /// 排序序号
        /// </summary>
        public int SortIndexNum { get; set; }
    }
}
