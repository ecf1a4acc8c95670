namespace Wellazo.Text.Serializers.Attributes
{
    /// <summary>
    /// 类特性标签
    /// </summary>
    public class TypeAttribute : System.Attribute
    {
        /// <summary>
        /// 分割字符串
        /// </summary>
        public string SplitString { get; set; } = ";";

        /// <summary>
        /// 默认属性分割字符串
        /// </summary>
        public string DefaultPropertySplitString { get; set; } = "=";

        /// <summary>
        /// 构造类特性
        /// </summary>
        /// <param name="split">分割符号</param>
        public TypeAttribute(string split = null)
        {
            // This overwrites the ";" initializer, so without an argument SplitString is null and
            // the serializer falls back to ";".
            SplitString = split;
        }
    }
}
