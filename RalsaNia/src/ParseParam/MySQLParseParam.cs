namespace RalsaNia.ParseParam
{
    /// <summary>
    /// MySQL解析的参数枚举
    /// </summary>
    internal enum MySQLQueryRecordEnum
    {
        /// <summary>
        /// 不支持的
        /// </summary>
        NotSupport = 0,
        /// <summary>
        /// 查询记录条数(用户给定SQL)
        /// </summary>
        QueryRecordBySqlStr = 1,
        /// <summary>
        /// 查询（Sql文件里的Sql）
        /// </summary>
        QueryRecordBySqlFile = 2
    }
    /// <summary>
    /// SQL文本解析枚举--目前主要是填空
    /// </summary>
    internal enum MySQLBlankFillingEnum
    {
        /// <summary>
        /// 不支持的
        /// </summary>
        NotSupport = 0,
        /// <summary>
        /// 获得sql文件的第几行第几个单词
        /// </summary>
        GetBlankByRowCol = 1,
        /// <summary>
        /// 正则表达式分析文件指定行内容
        /// </summary>
        GetBlankByRowAndRegex = 2,
        /// <summary>
        /// 判断文件内容是否匹配正则表达式
        /// </summary>
        IsFileTextMatchRegex = 3
    }
}
