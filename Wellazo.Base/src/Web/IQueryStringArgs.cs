namespace Wellazo.Web
{
    /// <summary>
    /// 查询字符串的参数集合。
    /// </summary>
    public interface IQueryStringArgs
    {
    }
}
