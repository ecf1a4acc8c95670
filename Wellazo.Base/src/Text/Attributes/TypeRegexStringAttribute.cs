using System;
using System.Text.RegularExpressions;
namespace Wellazo.Text.Attributes;

/// <summary>
/// 类型的正则表达式特性标记
/// </summary>
[AttributeUsage(AttributeTargets.Struct | AttributeTargets.Class | AttributeTargets.Enum)]
public class TypeRegexStringAttribute : Attribute
{
    /// <summary>
    /// 内部的正则表达式数据
    /// </summary>
    public Regex Regex { get; private set; }   

    /// <summary>
    /// 构造类型的正则表达式标记
    /// </summary>
    /// <param name="regexString">正则表达式</param>
    public TypeRegexStringAttribute(string regexString)
    {
        // The pattern is compiled when the attribute is constructed, and an invalid pattern throws
        // ArgumentException at that point.
        Regex = new Regex(regexString);
    }
}
