using System;

namespace Wellazo.DesignPatterns
{
    /// <summary>
    /// 单件。每个T只有一个实例，第一次取用时创建（可以是非公开的构造函数）。
    /// </summary>
    public class Singleton<T>
    {
        private static readonly object syncRoot = new object();

        private static T instance;

        /// <summary>
        /// 获取唯一实例，没有时创建一个U类型的实例。
        /// </summary>
        public static U Instance<U>() where U : T
        {
            if (instance == null)
            {
                lock (syncRoot)
                {
                    if (instance == null)
                        instance = (T)Activator.CreateInstance(typeof(U), true);
                }
            }
            return (U)instance;
        }
    }
}
