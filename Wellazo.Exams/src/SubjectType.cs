using Wellazo.Attributes;

namespace Wellazo.Exams
{
    /// <summary>
    /// Each subject is one bit so subjects can be combined as a mask; All sets every bit, so it
    /// tests as containing any subject, including ones not yet defined.
    /// </summary>
    public enum SubjectType : uint
    {
        None = 0,

        /// <summary>
        /// 一级MS office
        /// </summary>
        [Description("一级 MS Office")]
        MSOffice1 = 1,

        /// <summary>
        /// 二级MS office
        /// </summary>
        [Description("二级 MS Office")]
        MSOffice2 = 1 << 1,

        /// <summary>
        /// 二级C
        /// </summary>
        [Description("二级C")]
        C = 1 << 2,

        /// <summary>
        /// 二级C++
        /// </summary>
        [Description("二级C++")]
        CPP = 1 << 3,

        /// <summary>
        /// 二级 Java
        /// </summary>
        [Description("二级Java")]
        Java = 1 << 4,

        /// <summary>
        /// 二级 Visual Basic
        /// </summary>
        [Description("二级Visual Basic")]
        VB = 1 << 5,

        /// <summary>
        /// 二级 Access
        /// </summary>
        [Description("二级Access")]
        Access = 1 << 6,

        /// <summary>
        /// 二级 Visual Foxpro
        /// </summary>
        [Description("二级Visual Foxpro")]
        Vfp = 1 << 7,

        /// <summary>
        /// 二级Python
        /// </summary>
        [Description("二级Python")]
        Python = 1 << 8,

        /// <summary>
        /// 三级网络
        /// </summary>
        [Description("三级网络")]
        Net = 1 << 9,

        /// <summary>
        /// 三级数据库
        /// </summary>
        [Description("三级数据库")]
        Database = 1 << 10,

        /// <summary>
        /// 一级WPS
        /// </summary>
        [Description("一级WPS")]
        Wps1 = 1 << 11,

        /// <summary>
        /// 二级WPS
        /// </summary>
        [Description("二级WPS")]
        Wps2 = 1 << 12,

        /// <summary>
        /// 全部
        /// </summary>
        All = uint.MaxValue
    }
}
