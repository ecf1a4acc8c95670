namespace FenlaFen.ParseParam
{
    /// <summary>
    /// 幻灯片中的形状的查找参数
    /// </summary>
    abstract class AbstractPptParseParamOfShape : IFindParseParam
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
        /// 匹配数量（第几个）
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// 查找值
        /// </summary>
        public string Find { get; set; }
    }
}
