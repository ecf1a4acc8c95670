using System;

namespace Wellazo.Data
{
    /// <summary>
    /// 常用数据接口
    /// </summary>
    /// <typeparam name="S">定义实例空间类型</typeparam>
    /// <typeparam name="I">定义实例项类型</typeparam>
    /// <typeparam name="D">定义值类型</typeparam>
    /// <typeparam name="P">定义属性类型</typeparam>
    public interface ICommonData<S, I, D,P>
    {
        /// <summary>
        /// 时间
        /// </summary>
        DateTime Time { get; set; }
        /// <summary>
        /// 实例空间
        /// </summary>
        S Space { get; set; }

        /// <summary>
        /// 实例项
        /// </summary>
        I Item { get; set; }

        /// <summary>
        /// 数据值
        /// </summary>
        D Value { get; set; }

        /// <summary>
        /// 数据属性
        /// </summary>
        P Property { get; set; }
    }

}
