using Wellazo.Text;

namespace Wellazo.Globalization
{
    /// <summary>
    /// 描述自然语言类型。 
    /// </summary>
    public enum Language
    {
        /// <summary>
        /// 中文
        /// </summary>
        [Wellazo.Attributes.Description("zh")]
        Chinese,

        /// <summary>
        /// 英语
        /// </summary>
        [Wellazo.Attributes.Description("en")]
        English,

        /// <summary>
        /// Description is the language tag used where the text form is needed.
        /// </summary>
        [Wellazo.Attributes.Description("fr")]
        /// <summary>
        /// 法语
        /// </summary>
        France,

        /// <summary>
        /// 简体中文
        /// </summary>
        [Wellazo.Attributes.Description("zh-cn")]
        ChineseSimple,

        /// <summary>
        /// 台湾
        /// </summary>
        [Wellazo.Attributes.Description("zh-tw")]
        ChineseTaiwan,

        /// <summary>
        /// 香港话
        /// </summary>
        [Wellazo.Attributes.Description("zh-hk")]
        ChineseHongkong,

        /// <summary>
        /// 美式英语
        /// </summary>
        [Wellazo.Attributes.Description("en-us")]
        EnglishUS,
    }

}
