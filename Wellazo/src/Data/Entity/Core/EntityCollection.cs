using System.Collections.Generic;

namespace Wellazo.Data.Entity.Core
{
    /// <summary>
    /// 数据集基类
    /// </summary>
    public class EntityCollection<T> where T : class
    {
        /// <summary>
        /// 获取或者设置数据集
        /// </summary>
        public IList<T> Items { get; protected set; } = new List<T>();
    }
}
