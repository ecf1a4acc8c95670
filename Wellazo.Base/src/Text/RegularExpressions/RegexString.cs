using System;
using System.Text;
using Wellazo.Objects;
namespace Wellazo.Text.RegularExpressions;

/// <summary>
/// 正则表达式字符串构造器
/// </summary>
public class RegexString
{
    /// <summary>
    /// 用于转义字符串的字符集合
    /// </summary>
    public string RegexEscapeChar { get; set; } = DefaultRegexEscapeChar;

    /// <summary>
    /// 内部存储的缓冲区
    /// </summary>
    protected StringBuilder Content = new StringBuilder();

    /// <summary>
    /// 默认用于转义字符串的字符集合
    /// </summary>
    private const string DefaultRegexEscapeChar = ".$^{[(|)]}*+?\\";

    /// <summary>
    /// 构造正则表达式字符串
    /// </summary>
    /// <param name="regexstring">基础正则表达式</param>
    public RegexString(string regexstring = null)
    {
        // Appending null adds nothing, so the default start is an empty pattern.
        Content.Append(regexstring);
    }

    /// <summary>
    /// 获取当前的正则表达式字符串
    /// </summary>
    public string Value => Content.ToString();

    /// <summary>
    /// 返回当前的正则表达式
    /// </summary>
    /// <returns>当前的正则表达式</returns>
    public override string ToString()
    {
        return Value;
    }

    /// <summary>
    /// 追加一个原生字符串，原生字符串将会自动进行转义
    /// </summary>
    /// <param name="val">原生字符串</param>
    /// <returns>返回当前对象以继续使用</returns>
    public RegexString AddRawString(string val)
    {
        // The text is escaped first, so every character is matched literally.
        return AddRegexString(EncodeRegexString(val));
    }

    /// <summary>
    /// 追加一个正则表达式
    /// </summary>
    /// <param name="regstr">正则表达式</param>
    /// <returns>返回当前对象以继续使用</returns>
    public RegexString AddRegexString(string regstr)
    {
        Content.Append(regstr);
        return this;
    }

    /// <summary>
    /// 使用一个格式化的正则表达式并返回相关的类型
    /// </summary>
    /// <param name="fmtstring">格式化的字符串</param>
    /// <param name="rawstrings">原生字符串</param>
    /// <returns>返回的对象</returns>
    public static RegexString Format(string fmtstring, params string[] rawstrings)
    {
        // Only the arguments are escaped and fmtstring is used as a pattern verbatim.
        // Format("^{0}$", "a.b") gives "^a\.b$", and a regex quantifier in fmtstring has to be
        // written "{{2}}".
        var rawstringBuffers = new string[rawstrings.Length];

        for (int i = 0; i < rawstrings.Length; i++)
        {
            rawstringBuffers[i] = EncodeRegexString(rawstrings[i]);
        }
        return new RegexString(string.Format(fmtstring, rawstringBuffers));
    }

    /// <summary>
    /// 两个正则表达式字符串进行相加，结果将返回一个错误的正则表达式（仅作拼接用）。
    /// </summary>
    /// <param name="r1">正则表达式1</param>
    /// <param name="r2">正则表达式2</param>
    /// <returns>返回一个错误的正则表达式</returns>
    public static RegexString operator +(RegexString r1, RegexString r2)
    {
        // The result is a new instance holding both patterns back to back, and both operands are
        // left unchanged.
        return new RegexString().ActionHelper(o => o.Content.Append(r1.Value + r2.Value));
    }

    /// <summary>
    /// 转义正则表达式字符
    /// </summary>
    /// <param name="val">要转义的表达式</param>
    /// <returns>返回的表达式</returns>
    public static string EncodeRegexString(string val)
    {
        var result = new StringBuilder();
        // "a.b(c)" becomes "a\.b\(c\)". Characters outside the set, such as '-' or whitespace,
        // pass through, and a null val throws.
        foreach (var c in val)
        {
            if (DefaultRegexEscapeChar.IndexOf(c) >= 0)
                result.Append('\\');
            result.Append(c);
        }
        return result.ToString();
    }

    /// <summary>
    /// 获取当前的正则表达式对象
    /// </summary>
    public System.Text.RegularExpressions.Regex Regex => new(Value);

    /// <summary>
    /// 将当前的正则表达式字符串转换为正则表达式对象
    /// </summary>
    /// <param name="r">正则表达式字符串</param>
    public static implicit operator System.Text.RegularExpressions.Regex(RegexString r) => r.Regex;

    /// <summary>
    /// 将原生字符串进行隐式转换为正则表达式
    /// </summary>
    /// <param name="str">字符串</param>
    public static implicit operator RegexString(string str) => new RegexString().ActionHelper(o => o.AddRawString(str));

    /// <summary>
    /// 将当前的字符串转换为字符串
    /// </summary>
    /// <param name="r">正则表达式字符串</param>
    public static explicit operator string(RegexString r) => r.Value;
}
