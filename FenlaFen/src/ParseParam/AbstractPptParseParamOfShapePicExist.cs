namespace FenlaFen.ParseParam
{
    /// <summary>
    /// 幻灯片中的图片的查找参数
    /// </summary>
    abstract class AbstractPptParseParamOfShapePicExist : IFindParseParam
    {
        /// <summary>
        /// 幻灯片序号
        /// </summary>
        public int SlideNum { get; set; }

        /// <summary>
        /// 图片序号
        /// </summary>
        public int PicFrame { get; set; }
    }
}
