/*
 * Ties a result to an enum member: the constructor and the EnumValue setter keep No equal to the
 * member's integer from EnumHelper, and an unset Message falls back to ToString2 of the member.
 */
namespace Wellazo.Messages;

using System;
using Wellazo.Attributes;

public class MessageResult<T> : MessageResult where T : Enum
{
    T @enum { get; set; }

    public MessageResult(T a, string msg = null) : base(EnumHelper.GetValue<int>(a), msg) => @enum = a;

    [System.Runtime.Serialization.DataMember]
    public T EnumValue {
        get => @enum;
        set
        {
            @enum = value;
            No = EnumHelper.GetValue<int>(@enum);
        }
    }

    public override string Message { get => base.Message ?? EnumValue.ToString2(); set => base.Message = value; }
}
