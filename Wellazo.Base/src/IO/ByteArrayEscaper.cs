/*
 * Wraps ByteArrayHelper's escaping with a configurable escape byte and byte mapping. The
 * one-argument Escape and UnEscape read EscapeBytesMapping and EscapeChar, so both should be set
 * first; with no mapping, both return the input array itself rather than a copy.
 */
#region Imports

using Wellazo.Collections;
using System.Collections.Generic;

#endregion Imports

namespace Wellazo.IO
{
    public class ByteArrayEscaper : IByteArrayEscaper
    {
        public BidirectionalDictionary<byte, byte> EscapeBytesMapping { get; set; }

        public byte EscapeChar { get; set; }

        public byte[] Escape(byte[] escape, byte e, IDictionary<byte, byte> dictionary)
        {
            return ByteArrayHelper.Escape(escape, e, dictionary);
        }

        public byte[] Escape(byte[] escape)
        {
            if (this.EscapeBytesMapping != null)
                return ByteArrayHelper.Escape(escape, this.EscapeChar, this.EscapeBytesMapping);
            else
                return escape;
        }

        public byte[] UnEscape(byte[] collection)
        {
            // Decoding passes the mapping's RevertDictionary, where Escape passes the mapping
            // itself.
            if (this.EscapeBytesMapping != null)
                return ByteArrayHelper.UnEscape(collection, this.EscapeChar, this.EscapeBytesMapping.RevertDictionary);
            else
                return collection;
        }
    }
}
