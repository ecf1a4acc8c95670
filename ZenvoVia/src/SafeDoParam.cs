namespace ZenvoVia.ParseParam
{
    /// <summary>
    /// 安全定义基类
    /// </summary>
    public abstract class SafeDoParam
    {
        public SafeDoParam()
        {
            // All four start as empty strings, so unset values are never null.
            Param1 = string.Empty;
            Param2 = string.Empty;
            Param3 = string.Empty;
            Param4 = string.Empty;
        }
        /// <summary>
        /// 参数一
        /// </summary>
        public string Param1 { get; set; }
        /// <summary>
        /// 参数二
        /// </summary>
        public string Param2 { get; set; }
        /// <summary>
        /// 参数三
        /// </summary>
        public string Param3 { get; set; }
        /// <summary>
        /// 参数四
        /// </summary>
        public string Param4 { get; set; }
        /// <summary>
        /// 分析参数
        /// </summary>
        public abstract void ParseParams(string methodParam);
    }
}
