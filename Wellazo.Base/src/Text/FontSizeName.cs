using Wellazo.Attributes;

namespace Wellazo.Text
{
    /// <summary>
    /// 字号名称。《明＞Microsoft　Word排版编辑入门之常见字体字号》
    /// </summary>
    public enum FontSizeName
    {
        /// <summary>
        /// 42磅
        /// </summary>
        [Description("初号")]
        [EnumValueMap(42)]
        Point42,

        /// <summary>
        /// 36磅
        /// </summary>
        [Description("小初")]
        [EnumValueMap(36)]
        Point36,

        /// <summary>
        /// 26磅
        /// </summary>
        [Description("一号")]
        [EnumValueMap(26)]
        Point26,

        /// <summary>
        /// 24磅
        /// </summary>
        [Description("小一")]
        [EnumValueMap(24)]
        Point24,

        /// <summary>
        /// 22磅
        /// </summary>
        [Description("二号")]
        [EnumValueMap(22)]
        Point22,

        /// <summary>
        /// 18磅
        /// </summary>
        [Description("小二")]
        [EnumValueMap(18)]
        Point18,

        /// <summary>
        /// 16磅
        /// </summary>
        [Description("三号")]
        [EnumValueMap(16)]
        Point16,

        /// <summary>
        /// 15磅
        /// </summary>
        [Description("小三")]
        [EnumValueMap(15)]
        Point15,

        /// <summary>
        /// 14磅
        /// </summary>
        [Description("四号")]
        [EnumValueMap(14)]
        Point14,

        /// <summary>
        /// 12磅
        /// </summary>
        [Description("小四")]
        [EnumValueMap(12)]
        Point12,

        /// <summary>
        /// 10.5磅
        /// </summary>
        [Description("五号")]
        [EnumValueMap(10.5)]
        Point10_5,

        /// <summary>
        /// 9磅
        /// </summary>
        [Description("小五")]
        [EnumValueMap(9)]
        Point9,

        /// <summary>
        /// 7.5磅
        /// </summary>
        [Description("六号")]
        [EnumValueMap(7.5)]
        Point7_5,

        /// <summary>
        /// 6.5磅
        /// </summary>
        [Description("小六")]
        [EnumValueMap(6.5)]
        Point6_5,

        /// <summary>
        /// 5.5磅
        /// </summary>
        [Description("七号")]
        [EnumValueMap(5.5)]
        Point5_5,

        /// <summary>
        /// 5磅
        /// </summary>
        [Description("八号")]
        [EnumValueMap(5)]
        Point5,
    }
}
