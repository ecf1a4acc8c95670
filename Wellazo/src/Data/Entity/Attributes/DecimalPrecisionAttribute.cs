/*
 * Holds a precision and scale pair for a decimal property. The attribute only stores the two
 * bytes, so each is limited to 0–255, and nothing checks scale against precision.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Wellazo.Data.Entity.Attributes
{
    /// <summary>
    /// 指定属性的小数精度
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class DecimalPrecisionAttribute : Attribute
    {
        /// <summary>
        /// 初始化<see cref="DecimalPrecisionAttribute"/>的新实例
        /// </summary>
        /// <param name="precision">精度</param>
        /// <param name="scale">小数位数</param>
        public DecimalPrecisionAttribute(byte precision, byte scale)
        {
            this.Precision = precision;
            this.Scale = scale;
        }
        public Byte Precision { get; set; }
        public Byte Scale { get; set; }
       
    }
}
