using System;
using System.Collections.Generic;
using System.Linq;

namespace Wellazo.StateMachines
{
    /// <summary>
    /// 转换表
    /// </summary>
    public class ConvertTable<T> where T : Enum
    {
        /// <summary>
        /// 我们按照枚举id进行映射
        /// </summary>
        private IDictionary<T, List<T>> _ConvertTable { get; } = new Dictionary<T, List<T>>();

        /// <summary>
        /// 构造转换表
        /// </summary>
        public ConvertTable() { }

        /// <summary>
        /// 添加新的转换表
        /// </summary>
        /// <param name="source">原始值</param>
        /// <param name="target">目标管理值</param>
        public void Add(T source, List<T> target)
        {
            // The first Add for a source stores the caller's list itself, so later Adds for that
            // source append into that same list.
            if (!_ConvertTable.ContainsKey(source))
            {
                _ConvertTable.Add(source, target);
                return;
            }
            // Duplicates are kept; they do not change what CanConvert returns.
            _ConvertTable[source].AddRange(target);
        }

        /// <summary>
        /// 检查是否可以完成转换
        /// </summary>
        /// <param name="source">原始值</param>
        /// <param name="target">目标值</param>
        /// <returns>是否可以转换</returns>
        public bool CanConvert(T source, T target)
        {
            // A source with no entry gives false rather than throwing.
            return _ConvertTable.ContainsKey(source) && _ConvertTable[source].Contains(target);
        }
    }
}
