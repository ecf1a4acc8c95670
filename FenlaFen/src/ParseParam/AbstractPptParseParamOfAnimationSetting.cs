namespace FenlaFen.ParseParam
{
    /// <summary>
    /// 动画设置的查找参数
    /// </summary>
    abstract class AbstractPptParseParamOfAnimationSetting : IFindParseParam
    {
        /// <summary>
        /// 幻灯片序号
        /// </summary>
        public int SlideNum { get; set; }

        /// <summary>
        /// 文本框序号
        /// </summary>
        public int TextFrame { get; set; }

        /// <summary>
        /// 主动画序列中的序号
        /// </summary>
        public int MainSequenceIndex { get; set; }
    }
}
