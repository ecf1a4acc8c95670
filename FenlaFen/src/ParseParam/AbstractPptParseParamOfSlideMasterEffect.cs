namespace FenlaFen.ParseParam
{
    /// <summary>
    /// 幻灯片母版效果的查找参数
    /// </summary>
    abstract class AbstractPptParseParamOfSlideMasterEffect : IFindParseParam
    {
        /// <summary>
        /// 形状序号
        /// </summary>
        public int ShapeNum { get; set; }

        /// <summary>
        /// 水印文字
        /// </summary>
        public string WatermarkText { get; set; }

        /// <summary>
        /// 匹配数量（第几个）
        /// </summary>
        public int Count { get; set; }
    }
}
