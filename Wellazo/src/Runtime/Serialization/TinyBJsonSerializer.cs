/*
 * Turns an object graph into a compact binary form by reflection and reads it back, with no type
 * or member names in the bytes, so the reader must be given the written type and walk the same
 * members in the same order. Serialize takes DataContract mode from the root type, and
 * SerializeObject then dispatches on each value's declared type. Deserialize mirrors that
 * dispatch, advancing one shared offset through the array. Nulls, strings, collections and objects
 * begin with a byte where 0 means null; primitives use BitConverter in machine byte order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Wellazo.Attributes;
using Wellazo.IO;
using Wellazo.Linq;
using Wellazo.Reflection;
using System.Collections.Concurrent;
using System.Runtime.Serialization;

namespace Wellazo.Runtime.Serialization
{
    public class TinyBJsonSerializer
    {
        /// <summary>
        /// Strings are encoded and decoded with this, so writer and reader must use the same
        /// encoding, and the string length limit counts encoded bytes.
        /// </summary>
        public Encoding Encoding { get; set; } = Encoding.Default;

        public TinyBJsonSerializer()
        {
        }
        /// <summary>
        /// The root is dispatched by its runtime type, and DataContract mode is on only when that
        /// type carries DataContractAttribute; a null root throws at GetType.
        /// </summary>
        public byte[] Serialize(object o)
        {
            var stream = new MemoryStream();
            SerializeObject(o, o.GetType(), stream, AttributeHelper.Attribute<DataContractAttribute>(o.GetType(), false) != null);
            return stream.ToArray();
        }

        /// <summary>
        /// Primitives get no marker: 4 bytes for int, 2 for short or char, 8 for long or DateTime
        /// (its ToBinary form). byte and sbyte take the first byte of their short form, which on
        /// little-endian machines is the value itself, so sbyte -1 becomes 0xFF. bool is 1 or 0,
        /// and any other struct falls through to its properties, then its fields.
        /// </summary>
        void SerializeValueType(object v, Stream h, bool useDataContact = false)
        {
            switch (v)
            {
                case int o:
                    h.Write(BitConverter.GetBytes(o));
                    break;
                case uint o:
                    h.Write(BitConverter.GetBytes(o));
                    break;
                case short o:
                    h.Write(BitConverter.GetBytes(o));
                    break;
                case ushort o:
                    h.Write(BitConverter.GetBytes(o));
                    break;
                case long o:
                    h.Write(BitConverter.GetBytes(o));
                    break;
                case ulong o:
                    h.Write(BitConverter.GetBytes(o));
                    break;
                case double o:
                    h.Write(BitConverter.GetBytes(o));
                    break;
                case float o:
                    h.Write(BitConverter.GetBytes(o));
                    break;
                case char o:
                    h.Write(BitConverter.GetBytes(o));
                    break;
                case byte o:
                    h.WriteByte(BitConverter.GetBytes((short)o)[0]);
                    break;
                case sbyte o:
                    h.WriteByte(BitConverter.GetBytes((short)o)[0]);
                    break;
                case bool o:
                    h.WriteByte(o ? (byte)1 : (byte)0);
                    break;
                case DateTime o:
                    h.Write(BitConverter.GetBytes(o.ToBinary()));
                    break;
                default:
                    SerializePropertyInfo(v, h, useDataContact);
                    SerializeFieldInfo(v, h, useDataContact);
                    break;
            }

        }
        /// <summary>
        /// Branch order matters. Null is checked first, so any declared type writes 0 for it.
        /// Nullable&lt;T&gt; comes before IsValueType because it is itself a value type and needs
        /// the presence byte 1. Enums go through TypeHelper.GetValue first, and plain structs
        /// always write their members with useDataContact false.
        /// </summary>
        private void SerializeObject(object v, Type declareType, Stream h, bool useDataContact = false)
        {
            if (v == null)
            {
                h.WriteByte(0);
            }
            else if (TypeHelper.IsNullableType(declareType))
            {
                h.WriteByte(1);
                SerializeValueType(v is Enum e ? TypeHelper.GetValue(e) : v, h, useDataContact);
            }
            else if (declareType.IsEnum)
            {
                SerializeValueType(TypeHelper.GetValue(v as Enum), h, useDataContact);
            }
            else if (declareType.IsValueType)
            {
                SerializeValueType(v, h, false);
            }
            else if (declareType.IsArray)
            {
                SerializeCollection(v as Array, declareType.GetElementType(), h, useDataContact);
            }
            else if (declareType == typeof(string))
            {
                var bytes = Encoding.GetBytes(v as string);
                // The length is stored in one byte as length plus one, so zero stays free for
                // null; an empty string writes 1. More than 254 encoded bytes do not fit the byte
                // and are rejected.
                if (bytes.Length > 254)
                    throw new InvalidOperationException("String is too long for this format.");
                // With a one-byte-per-character encoding, "ab" is written as 3, 'a', 'b'.
                h.WriteByte((byte)(bytes.Length + 1));
                h.Write(bytes);
            }
            else if (TypeHelper.IsGenericInterfaceOf(declareType, typeof(IList<>)))
            {
                // Arrays are caught earlier; other IList<T> types are copied into a T[] and
                // written exactly like an array, so a List<int> and an int[] with the same items
                // give the same bytes.
                var array = (v as IEnumerable).ToArray(declareType.GetGenericArguments()[0]);
                SerializeCollection(array, array.GetType().GetElementType(), h, useDataContact);
            }
            else
            {
                // Other objects write the marker 1, then properties, then fields, the same order
                // the reader follows.
                h.WriteByte(1);
                SerializePropertyInfo(v, h, useDataContact);
                SerializeFieldInfo(v, h, useDataContact);
            }
        }

        /// <summary>
        /// Reading starts at offset 0 and ignores trailing bytes; DataContract mode comes from T,
        /// so T must be the type written at the root for both modes to agree.
        /// </summary>
        public T Deserialize<T>(byte[] o)
        {
            int offset = 0;
            return (T)Deserialize(typeof(T), o, ref offset, AttributeHelper.Attribute<DataContractAttribute>(typeof(T), false) != null);
        }

        /// <summary>
        /// With DataContract only DataMember members are written and read; otherwise everything
        /// without IgnoreDataMember is. Writer and reader take their members from here, so they stay in step.
        /// </summary>
        private static bool IsSerialized(MemberInfo member, bool useDataContact)
            => (useDataContact && TypeHelper.Attribute<DataMemberAttribute>(member, false) != null) || (!useDataContact && TypeHelper.Attribute<IgnoreDataMemberAttribute>(member, false) == null);

        /// <summary>
        /// GetProperties returns public instance and static properties, and writer and reader both
        /// call this helper, so they walk the same order. Writing lists members from the value's
        /// runtime type and reading from the declared type, so the two must be the same type for
        /// the bytes to line up.
        /// </summary>
        private static PropertyInfo[] SerializedProperties(Type type, bool useDataContact)
            => type.GetProperties().Where(o => IsSerialized(o, useDataContact)).ToArray();

        /// <summary>
        /// Consts and static fields of the declaring type's own type are left out: the first cannot be
        /// set, the second would recurse without end.
        /// </summary>
        private static FieldInfo[] SerializedFields(Type type, bool useDataContact)
            => type.GetFields().Where(o => !(o.IsStatic && (o.IsLiteral || o.FieldType == o.DeclaringType)) && IsSerialized(o, useDataContact)).ToArray();

        private void SerializePropertyInfo(object v, Stream h, bool useDataContact)
        {
            // Only get/set properties count.
            var properties = SerializedProperties(v.GetType(), useDataContact);
            foreach (var property in properties)
            {
                if (property.GetGetMethod() != null && property.GetSetMethod() != null)
                {
                    var o = property.GetGetMethod().Invoke(v, null);
                    SerializeObject(o, property.PropertyType, h, useDataContact);
                }
            }
        }

        /// <summary>
        /// Fields follow properties on both sides; reading them in another order would shift every
        /// later offset.
        /// </summary>
        private void SerializeFieldInfo(object v, Stream h, bool useDataContact)
        {
            var fields = SerializedFields(v.GetType(), useDataContact);
            foreach (var field in fields)
            {
                SerializeObject(field.GetValue(v), field.FieldType, h, useDataContact);
            }
        }
        /// <summary>
        /// The count is stored in one byte plus one, so collections of more than 254 elements are
        /// rejected. Elements always use useDataContact false.
        /// </summary>
        public void SerializeCollection(Array v, Type elementType, Stream h, bool useDataContact)
        {
            if (v.Length > 254)
                throw new InvalidOperationException("Collection is too large for this format.");
            // Three elements write 4; a null collection never gets here because SerializeObject
            // writes 0 for it first.
            h.WriteByte((byte)(v.Length + 1));
            foreach (var o in v)
                SerializeObject(o, elementType, h, false);
        }

        /// <summary>
        /// Mirrors SerializeCollection: 0 means null, otherwise the byte minus one is the element
        /// count, so 4 gives three elements; each element is read with useDataContact false, as it
        /// was written.
        /// </summary>
        private Array DeserializeArray(Type t, byte[] data, ref int offset, bool useDataContact)
        {
            if (data[offset] == 0)
            {
                offset += 1;
                return null;
            }
            else
            {
                var list = Array.CreateInstance(t, data[offset] - 1) as IList;
                offset += 1;
                for (var i = 0; i < list.Count; i++)
                    list[i] = Deserialize(t, data, ref offset, false);
                return list as Array;
            }
        }

        public void DeserializeProperty(object o, byte[] data, ref int offset, bool useDataContact)
        {
            // Reading takes the writer's get/set properties.
            var properties = SerializedProperties(o.GetType(), useDataContact);
            foreach (var property in properties)
            {
                if (property.GetGetMethod() != null && property.GetSetMethod() != null)
                {
                    // Each value is read at its declared property type and set through the public
                    // setter, advancing the shared offset.
                    var v = Deserialize(property.PropertyType, data, ref offset, useDataContact);
                    property.GetSetMethod().Invoke(o, new object[] { v });
                }
            }
        }

        public void DeserializeField(object o, byte[] data, ref int offset, bool useDataContact)
        {
            var fields = SerializedFields(o.GetType(), useDataContact);
            foreach (var field in fields)
            {
                field.SetValue(o, Deserialize(field.FieldType, data, ref offset, useDataContact));
            }
        }

        /// <summary>
        /// Reads the widths the writer used: 1 byte for byte, sbyte and bool, 2 for short, ushort
        /// and char, 4 for int and uint, 8 for long, ulong and DateTime. Enums read their
        /// underlying type and convert with Enum.ToObject.
        /// </summary>
        private ValueType DeserializeValueType(Type t, byte[] data, ref int offset, bool useDataContact)
        {
            ValueType v = null;
            if (t==typeof(byte))
            {
                v = data[offset++];
            }
            else if (t == typeof(sbyte))
            {
                // The cast is unchecked, so 0xFF reads back as -1.
                v = (sbyte)data[offset++];
            }
            else if (t == typeof(int))
            {
                v = BitConverter.ToInt32(data, offset);
                offset += 4;
            }
            else if (t == typeof(uint))
            {
                v = BitConverter.ToUInt32(data, offset);
                offset += 4;
            }
            else if (t == typeof(short))
            {
                v = BitConverter.ToInt16(data, offset);
                offset += 2;
            }
            else if (t == typeof(ushort))
            {
                v = BitConverter.ToUInt16(data, offset);
                offset += 2;
            }
            else if (t == typeof(long))
            {
                v = BitConverter.ToInt64(data, offset);
                offset += 8;
            }
            else if (t == typeof(ulong))
            {
                v = BitConverter.ToUInt64(data, offset);
                offset += 8;
            }
            else if (t == typeof(char))
            {
                v = BitConverter.ToChar(data, offset);
                offset += 2;
            }
            else if (t == typeof(bool))
            {
                // Any nonzero byte reads as true.
                v = (data[offset++] == 0) == false;
            }
            else if (t == typeof(DateTime))
            {
                v = DateTime.FromBinary(BitConverter.ToInt64(data, offset));
                offset += 8;
            }
            else if (t.IsSubclassOf(typeof(Enum)))
            {
                v = (ValueType)Enum.ToObject(t, DeserializeValueType(Enum.GetUnderlyingType(t), data, ref offset, useDataContact));
            }
            else
            {
                // Activator returns a boxed struct, and the members are set on that box, which is
                // what gets returned; setting them on an unboxed copy would lose every value.
                v = (ValueType)Activator.CreateInstance(t);
                DeserializeProperty(v, data, ref offset, useDataContact);
                DeserializeField(v, data, ref offset, useDataContact);
            }

            return v;
        }
        /// <summary>
        /// Mirrors SerializeObject's dispatch: Nullable&lt;T&gt; first with its presence byte,
        /// other value types with no marker, strings with length plus one, arrays and
        /// IList&lt;T&gt; with count plus one, and any other class with a 0 or 1 marker.
        /// </summary>
        private object Deserialize(Type t, byte[] data, ref int offset, bool useDataContact)
        {
            object o = null;
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                if (data[offset] == 0)
                {
                    offset += 1;
                    o = null;
                }
                else
                {
                    offset += 1;
                    o = DeserializeValueType(Nullable.GetUnderlyingType(t), data, ref offset, useDataContact);
                }
            }
            else if (t.IsValueType)
            {
                o = DeserializeValueType(t, data, ref offset, false);
            }
            else if (t == typeof(string))
            {
                if (data[offset] != 0)
                {
                    // The first byte is length plus one, so for 3, 'a', 'b' two bytes are decoded
                    // from offset + 1, and advancing by that first byte skips both the length byte
                    // and the text.
                    o = Encoding.GetString(data, offset + 1, data[offset] - 1);
                    offset += data[offset];
                }
                else
                {
                    offset += 1;
                    o = null;
                }
            }
            else if (t == typeof(Array) || t.IsSubclassOf(typeof(Array)))
            {
                return DeserializeArray(t.GetElementType(), data, ref offset, useDataContact);
            }
            else if (TypeHelper.IsGenericInterfaceOf(t, typeof(IList<>)))
            {
                var array = DeserializeArray(t.GetGenericArguments()[0], data, ref offset, useDataContact);
                // A T[] that already fits t is returned as is; otherwise t is created with its
                // parameterless constructor and filled through IList.Add. For t = List<int>, an
                // int[] is not assignable, so a new List<int> receives each element.
                if (array == null || t.IsAssignableFrom(array.GetType()))
                    return array;
                var list = (IList)Activator.CreateInstance(t);
                foreach (var item in array)
                    list.Add(item);
                return list;
            }
            else if (data[offset] == 0)
            {
                offset += 1;
                o = null;
            }
            else
            {
                o = Activator.CreateInstance(t);
                offset += 1;
                DeserializeProperty(o, data, ref offset, useDataContact);
                DeserializeField(o, data, ref offset, useDataContact);
            }

            return o;
        }
    }
}
