namespace FenlaFen.ParseParam
{
    /// <summary>
    /// 幻灯片切换与版式的查找参数
    /// </summary>
    abstract class AbstractPptParseParamOfTransition : IFindParseParam
    {
        /// <summary>
        /// 幻灯片序号
        /// </summary>
        public int SlideNum { get; set; }
    }
}
