using System;

namespace Wellazo
{
    /// <summary>
    /// 范围类型
    /// </summary>
    public enum ScopeType
    { 
        /// <summary>
        /// 全局
        /// </summary>
        Global,
        /// <summary>
        /// 线程
        /// </summary>
        Thread,
        /// <summary>
        /// 依赖上下文
        /// </summary>
        DependentContext,
        /// <summary>
        /// 本地
        /// </summary>
        Local,
    }

    /// <summary>
    /// 范围对象，可通过Using语句创建作用域范围，当Dispose时给定强类型的对象不会被Dispose，盖作用域范围会被销毁。
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IScopeObject<T> :IDisposable
    {
        /// <summary>
        /// 获取对象
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        IScopeObject<T> GetObject(out T obj);
    }
}
