/*
 * Deserializes delimited "key=value" text into a new instance of a given type, driven by
 * attributes. TypeAttribute sets the segment separator and a default key/value separator, and
 * PropertyAttribute names each property's key prefix. ComplexPropertyAttribute makes a property's
 * value a nested object between start and end markers, while a segment that matches no key is fed
 * to every DictionaryPropertyAttribute property as a dictionary entry. Attributes are scanned once
 * at construction; nested objects and dictionary values are parsed by sub-serializers cached on
 * each property description.
 */
using Wellazo.IO;
using Wellazo.Attributes;
using Wellazo.Collections;
using Wellazo.Reflection;
using Wellazo.Text.Attributes;
using Wellazo;
using Wellazo.Text.Serializers.Attributes;
using TypeAttribute = Wellazo.Text.Serializers.Attributes.TypeAttribute;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
namespace Wellazo.Text.Serializers
{
    /// <summary>
    /// 字符串结构化解析器
    /// </summary>
    public class StructurationStringSerializer
    {
        /// <summary>
        /// 类型的特性标签
        /// </summary>
        protected TypeAttribute TypeAttribute { get; set; }

        /// <summary>
        /// 解析的类型
        /// </summary>
        public Type Type { get; protected set; }

        /// <summary>
        /// 属性的特性标签
        /// </summary>
        protected List<PropertyDescription<PropertyAttribute>> PropertyAttributes { get; } = new List<PropertyDescription<PropertyAttribute>>();

        /// <summary>
        /// 字典属性特性标签
        /// </summary>
        protected List<PropertyDescription<DictionaryPropertyAttribute>> DictionaryPropertyAttributes { get; } = new List<PropertyDescription<DictionaryPropertyAttribute>>();

        /// <summary>
        /// 使用指定的类型构造解析器
        /// </summary>
        /// <param name="type">类型</param>
        public StructurationStringSerializer(Type type)
        {
            // Type is assigned before Initliaze runs, so the attribute scan uses the same type
            // later instantiated.
            Initliaze(Type = type);
        }

        /// <summary>
        /// 尝试进行获取字典序列化需要的数据
        /// </summary>
        /// <param name="content">内容</param>
        /// <param name="dicproperty">特性</param>
        /// <param name="propertyValueSplitString">分割字符串</param>
        /// <param name="key">关键字</param>
        private void TryGetKey(string content, DictionaryPropertyAttribute dicproperty, string propertyValueSplitString, ref string key)
        {
            // The key is derived once per DeserializeObject call, from the first segment examined,
            // and only in nested dictionary calls where dicproperty is set. With KeySplit "." and
            // Position Start, "a.Name=x" gives key "a". Otherwise, "Name.a=x" gives keyIndex 4 and
            // valueIndex 6, so Substring(5, 1) is "a". A segment without KeySplit makes Substring
            // throw.
            if (key != null || dicproperty == null)
                return;
            var keyIndex = content.IndexOf(dicproperty.KeySplit);
            var valueIndex = content.IndexOf(propertyValueSplitString, keyIndex + dicproperty.KeySplit.Length);
            key = dicproperty.Position == PositionType.Start ? content.Substring(0, keyIndex) : content.Substring(keyIndex + dicproperty.KeySplit.Length, valueIndex - keyIndex - dicproperty.KeySplit.Length);
        }

        /// <summary>
        /// 根据当前的类型初始化特性
        /// </summary>
        protected void Initliaze(Type t)
        {
            // TypeAttribute may be null. A property without its own split string then gets a null
            // AttachString, and its prefix is just the key name.
            TypeAttribute = AttributeHelper.Attribute<TypeAttribute>(t, false);
            // Properties are added in reverse, and DeserializeObject scans the list backwards, so
            // candidates are tried in GetProperties order.
            foreach (var p in t.GetProperties().Reverse())
            {
                foreach (var attr in p.GetCustomAttributes(true))
                {
                    if (attr is PropertyAttribute pattr)
                        PropertyAttributes.Add(new PropertyDescription<PropertyAttribute>() { Attribute = pattr, Property = p, AttachString = pattr.SplitString ?? TypeAttribute?.DefaultPropertySplitString });
                    else if (attr is DictionaryPropertyAttribute dpattr)
                        DictionaryPropertyAttributes.Add(new PropertyDescription<DictionaryPropertyAttribute>() { Property = p, Attribute = dpattr });
                }
            }
        }

        /// <summary>
        /// 反序列化指定的字符串
        /// </summary>
        /// <param name="str">反序列化的字符串</param>
        /// <returns></returns>
        public object DeserializeObject(string str)
        {
            // The key output only matters for nested dictionary parsing, so it is discarded here.
            var key = (string)null;
            return DeserializeObject(str, Type, out key);
        }

        /// <summary>
        /// 反序列化指定的字符串到指定的值
        /// </summary>
        /// <param name="str">字符串</param>
        /// <param name="t">要解析的类型</param>
        /// <param name="key">关键字</param>
        /// <returns></returns>
        protected object DeserializeObject(string str, Type t, out string key,DictionaryPropertyAttribute dicproperty = null)
        {
            //尝试进行遍历
            var splitString = TypeAttribute?.SplitString ?? ";";
            // Matched entries are removed from tmpAttrs, which keeps a property attribute from
            // matching a second segment while tmpAttrs is in use.
            var tmpAttrs = PropertyAttributes.Clone();
            var reader = StringHelper.CreateTypeReader(str, StringComparison.OrdinalIgnoreCase);
            var currentContent = (ITypeReadResult<String>)null;
            // Activator.CreateInstance needs a public parameterless constructor (or a value type)
            // and throws otherwise.
            var result = Activator.CreateInstance(t);
            key = null;
            while ((currentContent = reader.ReadTo(splitString, true)).ReadAny)
            {
                for (var index = tmpAttrs.Count - 1; index >= 0; index--)
                {
                    var item = tmpAttrs[index];
                    //尝试进行前缀匹配
                    TryGetKey(currentContent.Value, dicproperty, item.AttachString, ref key);
                    // Builds the expected prefix. With no key, KeyName "Name" and "=", it is
                    // "Name=". With key "a" and KeySplit ".", it is "a.Name=" for Position Start
                    // and "Name.a=" otherwise.
                    var assertStr = key == null ? item.Attribute.KeyName + item.AttachString : ((dicproperty.Position == PositionType.Start) ? key + dicproperty.KeySplit + item.Attribute.KeyName + item.AttachString : item.Attribute.KeyName + dicproperty.KeySplit + key + item.AttachString);
                    // StartsWith(string) is case-sensitive and culture-sensitive, and it tests
                    // only the prefix. The remainder after assertStr becomes the value.
                    if (currentContent.Value.StartsWith(assertStr))
                    {
                        //字符串开始符合，我们检查一下是否需要进行处理
                        if (item.Attribute is ComplexPropertyAttribute complexAttr)
                        {
                            //先进行移位，让类可以从开始进行解析
                            reader.Back(currentContent.Value.Length + splitString.Length - assertStr.Length);
                            // The reader is first stepped back to just after assertStr, so the
                            // complex parser sees the whole delimited block even when it contains
                            // separators.
                            item.Property.SetValue(result, DeserializeComplexProperty(reader, item.Property.PropertyType, item, complexAttr));
                            // Moves the reader past the separator that follows the nested block,
                            // before the next segment is read.
                            reader.ReadSome(splitString);
                        }
                        else
                            item.Property.SetValue(result, DeserializeProperty(currentContent.Value.Substring(assertStr.Length), item.Property.PropertyType));
                        // Removing inside the backward loop is harmless because the goto leaves
                        // the loop at once.
                        tmpAttrs.Remove(item);
                        // A matched segment skips the dictionary handling below.
                        goto BeginNext;
                    }
                }

                //没有在属性中找到任何东西，我们随后查找是不是字典属性
                foreach (var item in DictionaryPropertyAttributes)
                {
                    //进行检查
                    var subType = item.Property.PropertyType.GetGenericArguments(typeof(IDictionary<,>))[1];
                    var viewKey = (string)null;
                    // Every dictionary property receives this unmatched segment, with no break.
                    // Each sub-call derives its own key from the segment using that property's
                    // KeySplit and Position.
                    var viewValue = DeserializeDictionary(currentContent.Value, subType, out viewKey, item, item.Attribute);
                    // The property must already hold a dictionary instance; invoking Add on a null
                    // target throws TargetException. Add is looked up with a string key type.
                    var propertyValue = item.Property.GetValue(result);
                    item.Property.PropertyType.GetMethod("Add", new Type[] { typeof(string), subType }).Invoke(propertyValue, new object[] { viewKey, viewValue });
                }
                BeginNext:;
            }
            return result;
        }
        /// <summary>
        /// 进行属性反序列化
        /// </summary>
        /// <param name="str">字符串</param>
        /// <param name="t">类型</param>
        /// <returns>返回的对象</returns>
        protected object DeserializeProperty(string str, Type t)
        {
            // A case-sensitive reader converts the text to t. Nothing read gives null, which
            // SetValue then assigns.
            var result = StringHelper.CreateTypeReader(str, StringComparison.CurrentCulture).ReadType(t);
            if (result.ReadAny)
                return result.Value;
            return null;
        }

        /// <summary>
        /// 进行字典属性的反序列化
        /// </summary>
        /// <param name="str">字符串</param>
        /// <param name="t">类型</param>
        /// <param name="key">置入的关键字</param>
        /// <param name="p">属性描述</param>
        /// <param name="dp">字典属性特性</param>
        /// <returns></returns>
        protected object DeserializeDictionary(string str,Type t,out string key, PropertyDescription<DictionaryPropertyAttribute> p, DictionaryPropertyAttribute dp = null)
        {
            // The sub-serializer is created on first use and cached on the description, so each
            // dictionary property's value type is scanned once per parent serializer.
            if (p.SubSerializer == null)
                p.SubSerializer = new StructurationStringSerializer(t);
            // Passing dp makes the nested call derive the entry key from the segment.
            return p.SubSerializer.DeserializeObject(str, t,out key,dp);
        }

        /// <summary>
        /// 进行复杂属性解析
        /// </summary>
        /// <param name="reader">读取器</param>
        /// <param name="t">类型</param>
        /// <returns></returns>
        protected object DeserializeComplexProperty(TypeStringReader reader, Type t,PropertyDescription<PropertyAttribute> p, ComplexPropertyAttribute cp = null)
        {
            // Cached like the dictionary sub-serializer. The caller always passes the
            // ComplexPropertyAttribute, because cp is dereferenced below.
            if (p.SubSerializer == null)
                p.SubSerializer = new StructurationStringSerializer(t);
            // Text before StartWith is consumed and discarded; the content up to EndWith becomes
            // the nested object's own input.
            var preContent = reader.ReadTo(cp.StartWith, true);
            var subContent = reader.ReadTo(cp.EndWith, true);
            // Both markers must yield text, otherwise the property is set to null. The nested text
            // is then split with the sub-type's own separator.
            if (preContent.ReadAny && subContent.ReadAny)
                return p.SubSerializer.DeserializeObject(subContent.Value, t,out var _);
            return null;
        }

        /// <summary>
        /// 属性描述
        /// </summary>
        protected class PropertyDescription<T> where T : Attribute
        {
            /// <summary>
            /// 特性
            /// </summary>
            public T Attribute { get; set; }

            /// <summary>
            /// 属性本身
            /// </summary>
            public PropertyInfo Property { get; set; }

            /// <summary>
            /// 子序列化器
            /// </summary>
            public StructurationStringSerializer SubSerializer { get; set; }

            /// <summary>
            /// 附带字符串
            /// </summary>
            public string AttachString { get; set; }
        }
    }
    /// <summary>
    /// 带有类型名称的字符串反序列化器
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class StructurationStringSerializer<T> : StructurationStringSerializer
    {
        /// <summary>
        /// 使用当前的泛型构造类型
        /// </summary>
        public StructurationStringSerializer() : base(typeof(T)) { }

        /// <summary>
        /// 反序列化指定的字符串
        /// </summary>
        /// <param name="str">反序列化的字符串</param>
        /// <returns></returns>
        public new T DeserializeObject(string str) => (T)base.DeserializeObject(str);
    }
}
