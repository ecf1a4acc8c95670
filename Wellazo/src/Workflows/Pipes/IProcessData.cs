namespace Wellazo.Workflows.Pipes
{
    /// <summary>
    /// 管道中传给处理器的信息.
    /// </summary>
    public interface IProcessData
    {
    }

    /// <summary>
    /// 处理器的处理结果.
    /// </summary>
    public interface IProcessResult
    {
    }
}
