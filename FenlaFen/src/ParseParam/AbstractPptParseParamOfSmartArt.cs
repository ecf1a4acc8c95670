namespace FenlaFen.ParseParam
{
    /// <summary>
    /// 幻灯片中的 SmartArt的查找参数
    /// </summary>
    abstract class AbstractPptParseParamOfSmartArt : IFindParseParam
    {
        /// <summary>
        /// 幻灯片序号
        /// </summary>
        public int SlideNum { get; set; }

        /// <summary>
        /// SmartArt 序号
        /// </summary>
        public int SmartArtNum { get; set; }

        /// <summary>
        /// 节点序号
        /// </summary>
        public int SmartArtNodeNum { get; set; }

        /// <summary>
        /// 子节点序号
        /// </summary>
        public int SmartArtSubNodeNum { get; set; }

        /// <summary>
        /// 查找值
        /// </summary>
        public string Find { get; set; }
    }
}
