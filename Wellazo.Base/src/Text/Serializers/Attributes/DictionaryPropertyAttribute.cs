using System;

namespace Wellazo.Text.Serializers.Attributes
{
    /// <summary>
    /// 字典属性特性标签
    /// </summary>
    public class DictionaryPropertyAttribute : Attribute
    {
        /// <summary>
        /// 字典Key的分割符号
        /// </summary>
        public string KeySplit { get; set; }
        
        /// <summary>
        /// 字典的位置
        /// </summary>
        public PositionType Position { get; set; }

        /// <summary>
        /// 字典内容项的分割符号
        /// </summary>
        public string Split { get; set; }

        /// <summary>
        /// 构造字典属性特性标签
        /// </summary>
        /// <param name="keySplit">字典Key的分割符号</param>
        /// <param name="split">字典内容项的分割符号</param>
        public DictionaryPropertyAttribute(string keySplit, string split = null, PositionType position = PositionType.Start)
        {
            // With Start the entry key comes before KeySplit; with End it comes after KeySplit and
            // before the property separator.
            Position = position;
            // Every dictionary entry segment must contain this text.
            KeySplit = keySplit;
            Split = split;
        }
    }
}
