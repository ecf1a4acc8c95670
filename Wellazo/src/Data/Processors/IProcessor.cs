/*
 * Processors take a data item and a context and return a bool. The second form adds an overload
 * for typed data.
 */
namespace Wellazo.Data.Processors
{
    /// <summary>
    /// 数据处理器
    /// </summary>
    /// <typeparam name="C">需求的上下文类型</typeparam>
    public interface IProcessor<in C>
    {
        bool Process(IData data, C context);
    }
    public interface IProcessor<in I,in C> :IProcessor<C> where I:IData
    {
        bool Process(I data,C context);
    }
}
