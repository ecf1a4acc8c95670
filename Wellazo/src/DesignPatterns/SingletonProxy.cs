using System;

namespace Wellazo.DesignPatterns
{
    /// <summary>
    /// 带包装器的单件
    /// </summary>
    /// <typeparam name="T">要包装的类型</typeparam>
    public class SingletonProxy<T> : Singleton<SingletonProxy<T>>
    {
        /// <summary>
        /// 获取或者设置要包装的对象
        /// </summary>
        public T Object { get; set; }
    }
}
