/*
 * Holds a data-contract result made of a code No, 0 by default, and an optional message that
 * subclasses may override.
 */
namespace Wellazo.Messages;

using System.Runtime.Serialization;

[DataContract]
public class MessageResult
{
    [DataMember]
    public int No { get; protected set; }

    private string? _message;

    public MessageResult(int no = 0, string? msg = null)
    {
        No = no;

        Message = msg;


    }

    [DataMember]
    public virtual string? Message { get => this._message;
		set => this._message = value;
	}
}
