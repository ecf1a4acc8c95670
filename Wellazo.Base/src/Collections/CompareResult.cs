namespace Wellazo.Collections
{
    /// <summary>
    /// Result of comparing two ranges or sets.
    /// </summary>
    public enum CompareResult
    {
        Equal,
        Included,
        /// <summary>
        /// 交叉
        /// </summary>
        Cross,
        /// <summary>
        /// 包含
        /// </summary>
        Include,
        /// <summary>
        /// 不交叉
        /// </summary>
        NotCross,
    }
}
