using System.Diagnostics;

namespace Wellazo.Workflows.Pipes
{
    /// <summary>
    /// 管道中处理器.
    /// </summary>
    public interface IProcessor
    {

        /// <summary>
        /// 处理管道信息.
        /// </summary>
        /// <param name="data">来自上一处理器的信息.</param>
        /// <returns>返回处理该处理器的处理结果.</returns>
        IProcessResult Process(IProcessData data);

    }

    /// <summary>
    /// 流程式处理器.
    /// </summary>
    /// <typeparam name="D">该处理器所接受的数据类型.</typeparam>
    /// <typeparam name="R">该处理器直接生成的数据类型.</typeparam>
    public interface IProcessor<D, R> : IProcessor where D : IProcessData where R : IProcessResult
    {
        /// <summary>
        /// 处理管道信息.
        /// </summary>
        /// <param name="data">来自上一处理器的信息.</param>
        /// <returns>返回处理该处理器的处理结果.</returns>
        R Process(D data);
    }
}
