using System;
using System.Collections.Generic;

namespace Wellazo.Collections
{
    /// <summary>
    /// 描述含有两个关键字的字典类型。
    /// </summary>
    /// <typeparam name="U">关键字1类型。</typeparam>
    /// <typeparam name="V">关键字2类型。</typeparam>
    /// <typeparam name="W">值类型。</typeparam>
    public interface IDictionary<U, V, W> : 
        System.Collections.Generic.IDictionary<KeyValuePair<U, V>, W>,
        System.Collections.Generic.IDictionary<U, System.Collections.Generic.IDictionary<V, W>>
    {
        /// <summary>
        /// 添加元素。
        /// </summary>
        /// <param name="key1">关键字1。</param>
        /// <param name="key2">关键字2。</param>
        /// <param name="value">要添加的值。</param>
        /// <exception cref="ArgumentNullException">如果关键字1为null。</exception>
        void Add(U key1, V key2, W value);


        /// <summary>
        /// 获取或设置元素。
        /// 当设置处理，当关键字不存在时，则添加，反之替换。
        /// </summary>
        /// <param name="key1">关键字1。</param>
        /// <param name="key2">关键字2。</param>
        /// <returns>对应的值。</returns>
        new W this[U key1, V key2] { get; set; }


        /// <summary>
        /// 判断是否包含关键字。
        /// </summary>
        /// <param name="key1">关键字1。</param>
        /// <param name="key2">关键字2。</param>
        /// <returns>如果包含则返回是，反之为否。</returns>
        bool ContainsKey(U key1, V key2);


        /// <summary>
        /// 在集合中移除关键字。
        /// </summary>
        /// <param name="key1">关键字1。</param>
        /// <param name="key2">关键字2。</param>
        /// <returns>如果移除则返回是，反之为否。</returns>
        bool Remove(U key1, V key2);
    }
}
