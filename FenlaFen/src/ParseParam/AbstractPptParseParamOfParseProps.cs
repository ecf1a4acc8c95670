namespace FenlaFen.ParseParam
{
    /// <summary>
    /// 属性解析（WepType="ParseAllProps"）的查找参数
    /// </summary>
    abstract class AbstractPptParseParamOfParseProps : IFindParseParam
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

        /// <summary>
        /// 形状序号
        /// </summary>
        public int ShapeNum { get; set; }

        /// <summary>
        /// 匹配数量（第几个）
        /// </summary>
        public int Count { get; set; }
    }
}
