namespace FenlaFen.ParseParam
{
    /// <summary>
    /// 文字效果的查找参数
    /// </summary>
    abstract class AbstractPptParseParamOfTextEffect : IFindParseParam
    {
        /// <summary>
        /// 幻灯片序号
        /// </summary>
        public int SlideNum { get; set; }

        /// <summary>
        /// 形状序号
        /// </summary>
        public int ShapeNum { get; set; }

        /// <summary>
        /// 视图类型
        /// </summary>
        public string ViewType { get; set; }

        /// <summary>
        /// 查找的文字
        /// </summary>
        public string TextCharactor { get; set; }
    }
}
