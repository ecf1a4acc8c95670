namespace Wellazo.Collections
{
    /// <summary>
    /// 呈现相容性结果
    /// </summary>
    /// <typeparam name="T">结果的类型</typeparam>
    /// <remarks>引申到版本兼容的概念</remarks>
    public class VersionCompareResult<T>
    {
        /// <summary>
        /// 来源版本
        /// </summary>
        public T Source { get; set; }
        /// <summary>
        /// 目标版本
        /// </summary>
        public T Target { get; set; }
        /// <summary>
        /// 结果的类型
        /// </summary>
        public VersionCompareResultType Result { get; set; }
    }
}
