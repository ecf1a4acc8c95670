namespace RalsaNia.ParseParam
{
    /// <summary>
    /// 考生答案。成员即 DalmeNo 的考生答案（KsAnswerTxt、ErrInfo、LstResult、GetKsAnswerInfo），
    /// 查找参数在本命名空间中按此名返回它。
    /// </summary>
    internal class KsAnswerOfString : DalmeNo.ParseParam.KsAnswerOfString
    {
    }
}
