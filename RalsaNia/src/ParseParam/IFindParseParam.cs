namespace RalsaNia.ParseParam
{
    /// <summary>
    /// 评分查找参数的基类：查询记录、填空、编程题各继承它，从约定的 FindParams 读入
    /// PropKey（查找方式）与 PropKeyDesc（其说明），再由 GetKsAnswer 取出考生答案。
    /// </summary>
    internal abstract class IFindParseParam
    {
        /// <summary>
        /// 查找方式（各查找参数的枚举名，不区分大小写）
        /// </summary>
        public string PropKey { get; set; }

        /// <summary>
        /// 查找方式的说明
        /// </summary>
        public string PropKeyDesc { get; set; }

        /// <summary>
        /// 取考生答案
        /// </summary>
        /// <param name="FilePathName">'workpath'+'|'+评分组的 FileName（查询时为数据库连接字符串）</param>
        public abstract KsAnswerOfString GetKsAnswer(string FilePathName);

        /// <summary>
        /// 获得查找参数表达式
        /// </summary>
        public virtual string GetFindParseParamToString()
        {
            return PropKeyDesc;
        }
    }
}
