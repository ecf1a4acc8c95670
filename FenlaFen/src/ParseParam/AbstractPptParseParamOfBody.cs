namespace FenlaFen.ParseParam
{
    /// <summary>
    /// 幻灯片正文的查找参数
    /// </summary>
    abstract class AbstractPptParseParamOfBody : IFindParseParam
    {
        /// <summary>
        /// 幻灯片序号
        /// </summary>
        public int SlideNum { get; set; }

        /// <summary>
        /// 节序号
        /// </summary>
        public int SectionNum { get; set; }

        /// <summary>
        /// 查找值
        /// </summary>
        public string Find { get; set; }
    }
}
