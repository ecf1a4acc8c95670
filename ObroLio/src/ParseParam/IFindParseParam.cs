namespace ObroLio.ParseParam
{
    /// <summary>
    /// Python 评分查找参数的基类：在 DalmeNo 的查找参数（Define1..Define8、GetKsAnswer）之上，
    /// 加上 Python 检查从约定 FindParams 中读取的属性。
    /// </summary>
    public abstract class IFindParseParam : DalmeNo.ParseParam.IFindParseParam
    {
        protected IFindParseParam()
        {
            Define4 = "";
        }

        /// <summary>
        /// 检查类型，PythonProgTextEnum 的成员名
        /// </summary>
        public string PropKey { get; set; }

        /// <summary>
        /// 开始标记
        /// </summary>
        public string BeginFlag { get; set; }

        /// <summary>
        /// 结束标记
        /// </summary>
        public string EndFlag { get; set; }

        /// <summary>
        /// 第几处开始标记，从1开始
        /// </summary>
        public int Seq { get; set; }

        /// <summary>
        /// 查找文本
        /// </summary>
        public string Find { get; set; }

        /// <summary>
        /// 行号，0 为全部
        /// </summary>
        public int Row { get; set; }

        /// <summary>
        /// 正则表达式
        /// </summary>
        public string RegexStr { get; set; }

        /// <summary>
        /// 1 取程序的输出作为评分内容，其它取程序文件内容
        /// </summary>
        public string CompileOutput { get; set; } = "";
    }
}
