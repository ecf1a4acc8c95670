namespace DalmeNo.ParseParam
{
    /// <summary>
    /// 比较运算符（OperatorParam.OperType，约定中 OperatorParam 元素的文本）。
    /// 0..6 见 OperatorParam.OperType 的注释；包含、不包含、集合相等接在其后。
    /// </summary>
    public enum EnmOperType
    {
        等于 = 0,
        不等于 = 1,
        大于 = 2,
        小于 = 3,
        大于等于 = 4,
        小于等于 = 5,
        介于 = 6,
        包含 = 7,
        不包含 = 8,
        集合相等 = 9
    }

    /// <summary>
    /// 比较值类型（OperatorParam.ValueType）：0 字符串，1 数值，2 日期，3 字符串集合（见 MSWordPing 与 OperatorParam 的注释）；
    /// 整数、Bool 接在其后。
    /// </summary>
    public enum EnumValueType
    {
        字符串 = 0,
        数值 = 1,
        日期 = 2,
        字符串集合 = 3,
        整数 = 4,
        Bool = 5
    }

    /// <summary>
    /// OperatorParam.IsTrueOrFalseToInt：逻辑型（bool值转int型）1，数值型 0，非逻辑及数值型 -1。
    /// </summary>
    public enum EnmTrueOrFalseToInt
    {
        None = -1,
        数值 = 0,
        True1False0 = 1
    }
}
