using System.Collections.Generic;

namespace Wellazo.Data.Processors
{
    /// <summary>
    /// 数据来源
    /// </summary>
    public interface IDataReader<T> where T : IData
    {
        /// <summary>
        /// 继续
        /// </summary>
        void Continue();

        /// <summary>
        /// 获取下一个数据项
        /// </summary>
        /// <returns></returns>
        T Read(); 

        /// <summary>
        /// 初始化
        /// </summary>
        bool Initliaze();

        /// <summary>
        /// 获取或设置输出源
        /// </summary>
        IList<IDataWriter<T>> Writers { get; set; }

        /// <summary>
        /// 保存读取书签
        /// </summary>
        void SaveBookmark(T monitorData);
    }

    /// <summary>
    /// 数据接收器.
    /// </summary>
    /// <typeparam name="T">数据类型.</typeparam>
    public interface IDataWriter<T>
    {
        /// <summary>
        /// 写入数据
        /// </summary>
        /// <param name="data">数据</param>
        void Write(T data);
    }
}
