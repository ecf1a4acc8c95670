/*
 * Reflection helpers and a project DescriptionAttribute. AttributeHelper reads custom attributes
 * either from the field behind an enum value or from a type, returning the first match or the
 * whole sequence. DescriptionAttribute extends the framework attribute with an Identity key and
 * extra texts, indexed 0 for the main text and 1..n for the extras. Its static GetDescription
 * finds the attribute with the requested Identity on a named property or field, reached by name,
 * by enum value or by lambda, and then indexes into it. ConvertToDictionaryAttribute is a marker
 * with no members.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Wellazo.Attributes
{
    /// <summary>
    /// 为属性定义属性的扩展类型
    /// </summary>
    /// <remarks>属性的说明语法和Annotation对应功能相同</remarks>
    public static class AttributeHelper
    {
        /// <summary>
        /// 为枚举类型扩展Attribute方法
        /// </summary>
        /// <typeparam name="A">特性续的类型继承自Attribute类型</typeparam>
        /// <param name="enum">枚举值的扩展方法表现</param>
        /// <returns>如果此枚举值上没有第一个本类型的特性返回，默认返回T的null的值，否则返回第一个A类型的值</returns>
        public static A Attribute<A>(this Enum @enum) where A : Attribute
        {
            //注意>6.0可以为Enum枚举类型定义一个扩展方法，它是良性的，因为黑箱操作保证了Enum不涉及变化的操作
            return @enum.Attributes<A>().FirstOrDefault();
        }
        /// <summary>
        /// 获得一个类型定义的属性。这些属性不经过任何技术性处理直接返回
        /// </summary>
        public static A Attribute<A>(this Type type, bool inherit = false) where A : Attribute
        {
           // Returns null when the type has no A attribute; with inherit true, attributes declared
           // on base classes are searched as well.
           return
                type.Attributes<A>(inherit).FirstOrDefault();
        }
        /// <summary>
        /// 返回枚举类型A上定义的属性的集合，如果无属性，返回空的Attribute的数组
        /// </summary>
        /// <typeparam name="A">特性续的类型继承自Attribute类型</typeparam>
        /// <param name="enum">枚举值的扩展方法表现</param>
        /// <returns>属性的集合，当没有属性定义时返回空的集合，不会是null</returns>
        public static IEnumerable<A> Attributes<A>(this Enum @enum) where A : Attribute
        {
            // The enum value is mapped to its field by the name from ToString(); a combined flags
            // value or an undefined number has no such field, so GetField returns null and the
            // result is an empty sequence rather than null.
            return (@enum.GetType().GetField(@enum.ToString())?.GetCustomAttributes(typeof(A), false) ?? new A[] { }).Cast<A>();
        }
        /// <summary>
        /// 获得一个类型定义的属性。
        /// </summary>
        public static IEnumerable<A> Attributes<A>(this Type type, bool inherit=false) where A : Attribute
        {
            // GetCustomAttributes with typeof(A) also returns subclasses of A, so every item
            // passes the Cast.
            return
                type.GetCustomAttributes(typeof(A), inherit)
                    .Cast<A>();
        }
    }
    /// <summary>
    /// 此描述符用于设置一个集合对象将转为字典对象的一组键值
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class ConvertToDictionaryAttribute : Attribute
    {
    }

    /// <summary>
    /// 继承自.Net基础描述特性，为特性本身的构造提供了重载
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field,AllowMultiple =true)]
    public class DescriptionAttribute:System.ComponentModel.DescriptionAttribute
    {
        /// <summary>
        /// 此DescriptionAttribute中的描述文本
        /// </summary>
        /// <remarks>该文本与记录该项的类型与值相关</remarks>
        public string Text
        {
            get
            {
                return this.Description;
            }
        }

      

        /// <summary>
        /// Receives the params array, which is empty rather than null when no extra texts are
        /// written.
        /// </summary>
        private IList<string> OtherTexts { get; set; }
        /// <summary>
        /// 该DescriptionAttribute实体的描述特性
        /// </summary>
        /// <remarks>默认特性可能在以后的版本中改为int，以增强性能提高灵活性，后续的stgring类型将被替代为一组args</remarks>
        public  object Identity { get; private set; } = DefaultDescription.Default  ;
        /// <summary>
        /// 初始化一个描述符
        /// </summary>
        /// <param name="text">该自定义描述符属性的描述文本，可以在运行状态获取到基本的描述数据</param>
        /// <param name="identity">在具有多个描述特性假如到一个属性或类型时，使用此参数可以区分不同的描述特性</param>
        /// <param name="texts">使用此参数可以为特性父类的GetDescription记录一组附加描述的数据，这些数据和基本数据相比作为第二数据位于基本数据0下标的后面</param>
        public DescriptionAttribute(string text, object identity=null, params string[] texts )
            : base(text)
        {
            // This assignment runs after the property initializer, so when no identity is passed
            // Identity ends up null; GetDescription maps a null identity back to
            // DefaultDescription.Default.
            Identity = identity;
            OtherTexts = texts;
           
        }
        /// <summary>
        /// 使用索引器获得描述文本，0索引描述特性基类的文本，1-n索引特性的结构化附加文本
        /// </summary>
        /// <param name="index">文本的索引 0</param>
        /// <returns>文本</returns>
        public string this[int index]
        {
            get
            {
               
                // Index 0 is the main text and index k from 1 upward reads OtherTexts[k - 1]; e.g.
                // with texts {"a", "b"} index 2 gives "b", while index 3, a negative index or a
                // null list gives null.
                if(index == 0)
                {
                    return Text;
                }
                if (index<0 || OtherTexts == null || index > OtherTexts.Count)
                    return null;
                return OtherTexts[index - 1];

            }
        }
        /// <summary>
        /// 获取描述文本的集合，第一项为描述特性的基类文本，余下的为特性的附加文本。
        /// </summary>
        public IEnumerable<string> Values
        {
            get
            {
                // Lazy iterator: it yields the main text first, then each extra text in order, and
                // rereads the list on every enumeration.
                yield return Text;
                if (OtherTexts == null)
                    yield break;

                foreach (var other in OtherTexts)
                {
                    yield return other;
                }
            }
        }
       
        /// <summary>
        /// Private key that stands for no identity; outside code cannot name it and reaches the
        /// default entry only by passing null.
        /// </summary>
        private enum DefaultDescription
        {
            Default=0
        }
        /// <summary>
        /// 按位置获得一个描述文本，并指定描述特性的类别，index=0表示获取特性基类的文本，1-n的索引表示附属文本
        /// </summary>
        /// <param name="e">类型对象</param>
        /// <param name="identity"> 特性的分类标志</param>
        /// <param name="index">获取描述的文本索引从0开始</param>
        /// <returns>获取的文本，如果没有或者不存在将会返回null</returns>
        public static string GetDescription(Enum e, object identity = null, int index = 0)
        {
            // An enum value is looked up by its type and its member name, so a combined flags
            // value, which has no member of that name, yields null.
            return GetDescription(e.GetType(), e.ToString(), identity, index);
        }
        /// <summary>
        /// 按位置获得一个类型中未经处理的的属性文本，并指定描述特性的类别，index=0表示获取特性基类的文本，1-n的索引表示附属文本
        /// </summary>
        /// <param name="t">指定描述特性的对象类型</param>
        /// <param name="identity">特性的分类标志</param>
        /// <param name="name">属性名</param>
        /// <param name="index">获取描述的文本索引从0开始</param>
        /// <returns>获取的文本，如果没有或者不存在将会返回null</returns>
        public static string GetDescription(Type t, string name,object identity=null,int index=0)
        {
            
            // GetMember can return several members of one name; only the first is examined, and
            // only a property or field is used, while anything else gives null.
            var members = t.GetMember(name);
            if (members.Length != 0)
            {
                if (members[0] is PropertyInfo || members[0] is FieldInfo)
                {
                    // Attributes are keyed by Identity, with null mapped to the default key; two
                    // project DescriptionAttributes with equal identities on one member make
                    // ToDictionary throw ArgumentException.
                    var attribute = members[0].GetCustomAttributes(false).Where(o => o is DescriptionAttribute).Cast<DescriptionAttribute>()
                           .ToDictionary(o => o.Identity ?? DefaultDescription.Default, o => o);
                    // Null comes back when no attribute or none with the requested identity
                    // exists; otherwise the indexer decides. E.g. with [Description("Name", null,
                    // "N")] on a property, identity null with index 1 returns "N", and index 2
                    // returns null.
                    return attribute.Count==0?null: attribute.ContainsKey(identity ?? DefaultDescription.Default) ? attribute[identity ?? DefaultDescription.Default][index]:null;
                }
            }
            return null;
        }
        /// <summary>
        /// 使用Lambda表达式格式获取一个描述特性的文本，仅在泛型接口等不支持利用enum高念级枚举类型指向具体属性时使用
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <typeparam name="U">属性的类型</typeparam>
        /// <param name="expression">指定属性的表达式</param>
        /// <param name="identity">分类标志</param>
        /// <param name="index">取得的描述索引从0开始，0取得特性的基类文本，通常他是特性的第一个文本</param>
        public static string GetDescription<T,U>(System.Linq.Expressions.Expression<Func<T,U>> expression,object identity=null,int index=0)
        {
            // The expression is passed to ObjectHelper.MemberName along with default(T), and the
            // resulting string is looked up on typeof(T) like any other member name.
            return GetDescription(typeof(T), Wellazo.Objects.ObjectHelper.MemberName<T,U>(default(T),expression), identity, index);
        }
    }
}
