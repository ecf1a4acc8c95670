namespace DalmeNo.ParseParam
{
    /// <summary>
    /// 抽象的文档中，防重点帧查找参数列表
    /// </summary>
    abstract class AbstractWordParseParamOfTextFrameFind : IFindParseParam
    {
        /// <summary>
        /// 制定的查找内容值
        /// </summary>
        public string Find
        {
            // Gets no default in the constructor and stays null until it is set.
            get;
            set;
        }
        /// <summary>
        /// 第几个查找的文字框【默认查找第一个文字框】
        /// </summary>
        public int Find_TextFrameNum
        {
            // Starts at 1 from the constructor, so the first text frame is the one picked unless
            // another is set.
            get;
            set;
        }
        /// <summary>
        /// 防重点帧的个数
        /// </summary>
        public int Count
        {
            get;
            set;
        }
        /// <summary>
        /// 选择第几段的文字,默认是-1就是全部段落
        /// </summary>
        public int Para
        {
            // Defaults to -1 from the constructor, which stands for every paragraph; any other
            // value picks a single paragraph.
            get;
            set;
        }
        /// <summary>
        /// 针对下沉一般情况下都是1
        /// </summary>
        public int DropCapNum
        {
            get;
            set;
        }
        /// <summary>
        /// 水平相对对象
        /// </summary>
        public string RelativeObj
        {
            // Gets no default in the constructor and stays null until it is set.
            get;
            set;
        }
        /// <summary>
        /// 构造方法初始参数值
        /// </summary>
        public AbstractWordParseParamOfTextFrameFind()
        {
            // 一般情况下都是查找第一个
            this.Find_TextFrameNum = 1;
            // 防重点的个数，默认就一般是1
            this.Count = 1;
            // 单独的还是包含的都是-1
            this.Para = -1;
            // 下沉默认是1
            this.DropCapNum = 1;
        }
    }
}
