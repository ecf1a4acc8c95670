namespace Wellazo.Data.Processors
{
    /// <summary>
    /// 管道中的数据。
    /// </summary>
    public interface IData
    {
    }
}
