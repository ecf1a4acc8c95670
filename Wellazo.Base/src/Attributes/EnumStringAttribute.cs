/*
 * Field attribute, allowed several times on one field, holding one main text and optional extra
 * texts.
 */
using System;

namespace Wellazo.Attributes
{
    /// <summary>
    /// 字段描述特性，使用该特性定义文本特性
    /// </summary>
    [AttributeUsage(AttributeTargets.Field,AllowMultiple=true)]
    public class EnumStringAttribute : Attribute
    {
        /// <summary>
        /// 首要的文本
        /// </summary>
        public string Text { get; private set; }
        /// <summary>
        /// 额外的文本
        /// </summary>
        public string[] OtherText { get; private set; }
        /// <summary>
        /// 用文本值初始化一个对象
        /// </summary>
        /// <param name="text">该属性的文本描述</param>
        public EnumStringAttribute(string text)
        {
            this.Text = text;
        }
        /// <summary>
        /// A call with only one string picks the other constructor, so OtherText is null there and
        /// an array only here.
        /// </summary>
        public EnumStringAttribute(string text,params string[] other)
        {
            this.Text = text;
            OtherText = other;
        }
    }
}
