namespace RalsaNia.ParseParam
{
    /// <summary>
    /// 比较参数。成员即 DalmeNo 的比较参数，由 DalmeNo.Utils.StringUtils 用于对比考生答案与标准答案。
    /// </summary>
    internal class OperatorParam : DalmeNo.ParseParam.OperatorParam
    {
    }
}
