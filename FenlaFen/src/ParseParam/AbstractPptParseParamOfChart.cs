namespace FenlaFen.ParseParam
{
    /// <summary>
    /// 幻灯片中的图表的查找参数
    /// </summary>
    abstract class AbstractPptParseParamOfChart : IFindParseParam
    {
        /// <summary>
        /// 幻灯片序号
        /// </summary>
        public int SlideNum { get; set; }

        /// <summary>
        /// 图表序号
        /// </summary>
        public int ChartNum { get; set; }

        /// <summary>
        /// 系列序号
        /// </summary>
        public int SeriesIndex { get; set; }

        /// <summary>
        /// 查找值
        /// </summary>
        public string Find { get; set; }
    }
}
