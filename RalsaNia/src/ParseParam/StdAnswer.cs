namespace RalsaNia.ParseParam
{
    /// <summary>
    /// 标准答案。成员即 DalmeNo 的标准答案，由 DalmeNo.Utils.StringUtils 用于对比。
    /// </summary>
    internal class StdAnswer : DalmeNo.ParseParam.StdAnswer
    {
    }
}
