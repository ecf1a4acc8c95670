namespace Wellazo.DesignPatterns
{
    /// <summary>
    /// 指示含有T性质的集合。
    /// </summary>
    /// <typeparam name="T">集合类型。 </typeparam>
    /// <typeparam name="U">项类型。 </typeparam>
    public interface IGroup<T, U> : IGroupItem<U> where T : IGroupItem<U> where U : IGroup
    {
        /// <summary>
        /// 添加项。
        /// </summary>
        /// <param name="item">要添加的项。</param>
        void Add(T item);

        /// <summary>
        /// 移除项。
        /// </summary>
        /// <param name="item">要移除的项。</param>
        void Remove(T item);
    }
}
