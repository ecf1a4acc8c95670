namespace FenlaFen.ParseParam
{
    /// <summary>
    /// 幻灯片查找的查找参数
    /// </summary>
    abstract class AbstractPptParseParamOfSlideFind : IFindParseParam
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
        /// 查找的文字（约定中的 TextCharactor）
        /// </summary>
        public string Find { get; set; }

        /// <summary>
        /// 查找的幻灯片序号列表（约定中的 FindNum）
        /// </summary>
        public string SlideNums { get; set; }
    }
}
