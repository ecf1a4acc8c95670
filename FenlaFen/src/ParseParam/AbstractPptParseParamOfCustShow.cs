namespace FenlaFen.ParseParam
{
    /// <summary>
    /// 自定义放映的查找参数
    /// </summary>
    abstract class AbstractPptParseParamOfCustShow : IFindParseParam
    {
        /// <summary>
        /// 自定义放映名称
        /// </summary>
        public string CustShowName { get; set; }
    }
}
