using System.Collections.Generic;

namespace Wellazo.Data.Buffers
{
    /// <summary>
    /// 数据缓冲区
    /// </summary>
    public class DataBuffer
    {
        /// <summary>
        /// 创建数据缓冲区中的对象集合
        /// </summary>
        /// <typeparam name="T">数据缓冲区中的对象类型</typeparam>
        /// <returns>数据缓冲区中的对象集合</returns>
        protected ObjectCollection<T> CreateObjectCollection<T>()
        {
            // The ObjectCollection constructor is internal, so this is how DataBuffer subclasses
            // outside the assembly create one.
            return new ObjectCollection<T>();
        }
    }
    /// <summary>
    /// 对象集合
    /// </summary>
    /// <typeparam name="T">对象类型</typeparam>
    public class ObjectCollection<T>
    {
        internal ObjectCollection()
        {
        }
        /// <summary>
        /// 添加对象
        /// </summary>
        /// <param name="obj">对象</param>
        public void Add(T obj)
        {
            // Dictionary rules apply here. Adding the same object twice throws ArgumentException,
            // and adding null throws ArgumentNullException.
            Objects.Add(obj, null);
        }
        /// <summary>
        /// 移除对象
        /// </summary>
        /// <param name="obj">对象</param>
        public void Remove(T obj)
        {
            // Removing an object that is not present does nothing.
            Objects.Remove(obj);
        }
        private IDictionary<T, object> Objects { get; set; } = new Dictionary<T, object>();
    }
}
