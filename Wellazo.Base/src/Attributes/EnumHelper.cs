/*
 * Extension helpers for enum values: reading texts through the project DescriptionAttribute,
 * choosing a display string, converting the underlying value, and OR-ing a flag into a boxed enum
 * through reflection.
 */
using System;
using Wellazo.Objects;
using System.ComponentModel;

namespace Wellazo.Attributes
{
    /// <summary>
    /// 为枚举提供hi扩展方法
    /// </summary>
    public static class EnumHelper
    {
        /// <summary>
        /// 这是一个扩展方法。获得一个枚举项目的描述特性的集合
        /// </summary>
        /// <param name="idx">获得枚举描述的索引。0为其描述文本，1-n为其描述属性的文本</param>
        public static string GetDescription(this Enum @enum,object identity=null,int idx=0)
        {
          return  DescriptionAttribute.GetDescription(@enum, identity, idx);
        }
      
        /// <summary>
        /// 如果描述文本已经设置返回该描述文本，否侧获取枚举类型的字段名称的字符串表现形式
        /// </summary>
        /// <param name="enum">枚举</param>
        /// <returns>描述文本</returns>
        public static string ToString2(this Enum @enum)
        {
            // The framework DescriptionAttribute is tried first, and because the project attribute
            // derives from it, a project attribute is found here too; only if no text results does
            // the member name from ToString() serve.
            var description = @enum.Attribute<System.ComponentModel.DescriptionAttribute>()?.Description;
            return description ?? (@enum.GetDescription() ?? @enum.ToString());
        }

        /// <summary>
        /// 枚举项目的数值，转换为T。
        /// </summary>
        public static T GetValue<T>(this Enum @enum)
        {
            return (T)Convert.ChangeType(@enum, typeof(T));
        }

        /// <summary>
        /// 在装箱的枚举值上就地加上标志位flag。
        /// </summary>
        public static void SetFlag(Enum @enum, Enum flag)
        {
            // value__ is the instance field in which every enum stores its underlying value;
            // writing it changes the boxed object the caller passed in. Both values are widened to
            // ulong, OR-ed, and converted back, e.g. a box holding 1 with flag 4 ends up holding
            // 5.
            var field = @enum.GetType().GetField("value__");
            var underlying = field.FieldType;
            var value = Convert.ToUInt64(field.GetValue(@enum)) | Convert.ToUInt64(flag);
            field.SetValue(@enum, Convert.ChangeType(value, underlying));
        }
    }
}
