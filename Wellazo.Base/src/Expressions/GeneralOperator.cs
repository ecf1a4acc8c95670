using Wellazo.Attributes;

namespace Wellazo.Expressions
{
    /*
     表达式0 = (((8 - 7)*2^3+ (6-5)&4/4))
     表达式1 = ((8-7)*2^3+(a8-7)&(-7-4)|7*5-(2+3))
    */
    /// <summary>
    /// 各种操作符。优先级:算术运算(+,-,*,/)>逻辑运算(&,^,|,~)
    /// 算术运算中:一元运算符和指数运算(~,-)>公乘除(*,/)>减(-)
    /// 逻辑运算中:按位与(&)>异或(^)>按位或(|)
    /// </summary>
    public enum GeneralOperator
    {
        /// <summary>
        /// Higher Priority numbers bind tighter, e.g. Mulity (40) before Add (32).
        /// </summary>
        [EnumString("=")]
        [Priority(0)]
        Equal = 0,
        [EnumString("(")]
        [Priority(2)]
        LeftBracket,
        [EnumString(")")]
        [Priority(2)]
        RightBracket,

        [EnumString("^")]
        [Priority(8)]
        Xor,

        [EnumString("|")]
        [Priority(16)]
        Or,

        [EnumString("&")]
        [Priority(24)]
        And,

        [EnumString("+")]
        [Priority(32)]
        Add,
        [EnumString("-")]
        [Priority(32)]
        Sub,

        [EnumString("*")]
        [Priority(40)]
        Mulity,
        /// <summary>
        /// Divide takes the value right after Mulity; Not
        /// follows as the next one.
        /// </summary>
        [EnumString("/")]
        [Priority(40)]
        Divide,
       
        //一元运算符
        [EnumString("~")]
        [Priority(48)]
        Not,
    }
}
