namespace Wellazo.Text.Serializers.Attributes
{
    /// <summary>
    /// 复杂属性特性标签
    /// </summary>
    public class ComplexPropertyAttribute : PropertyAttribute
    {
        /// <summary>
        /// 内容开始符号
        /// </summary>
        public string StartWith { get; set; }

        /// <summary>
        /// 结束的符号
        /// </summary>
        public string EndWith { get; set; }

        /// <summary>
        /// 构造复杂属性特性标签
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="start">内容开始的符号</param>
        /// <param name="end">结束的符号</param>
        /// <param name="split">字段结束的符号</param>
        public ComplexPropertyAttribute(string name,string start = null,string end = null,string split = null) : base(name,split)
        {
            // Both markers default to null, and a complex property needs both to read its nested
            // value.
            StartWith = start;
            EndWith = end;
        }
    }
}
