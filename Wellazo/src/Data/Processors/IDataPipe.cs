namespace Wellazo.Data.Processors
{
    /// <summary>
    /// 数据管道处理器
    /// </summary>
    /// <typeparam name="C"></typeparam>
    public interface IDataPipe<C>
    {
        /// <summary>
        /// 获取或设置数据上下文
        /// </summary>
        C DataContext { get; set; }

        /// <summary>
        /// 将一个数据放入管道
        /// </summary>
        /// <param name="data">数据</param>
        void Push<T>(T data) where T:IData;
    }

}
