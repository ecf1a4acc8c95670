/*
 * Wraps a byte array for delimiter-based reading. The same array backs both the inherited
 * BinaryReader stream and Content, so ReadTo can scan Content by index while Current follows the
 * stream position. A successful ReadTo returns the bytes up to and including the delimiter and
 * moves the stream past them, so repeated calls split the array piece by piece.
 */
using System.Linq;
using System.Runtime.InteropServices.ComTypes;
using Wellazo.IO;

namespace Wellazo.IO
{
    /// <summary>
    /// Only ReadTo is implemented; Read, ReadSkip and ReadSome always return null.
    /// </summary>
    public class BinaryTypeReader : System.IO.BinaryReader, ITypeReader<byte[]>
    {
        public BinaryTypeReader(byte[] b) : base(new System.IO.MemoryStream(b))
        {
            Content = b;
        }

        public byte[] Content { get; private set; }

        int _current { get; set; }
        /// <summary>
        /// Inherited Read calls move this position too, which shifts where ReadTo starts.
        /// </summary>
        public int Current
        {
            get
            {
                return (int)BaseStream.Position;
            }
        }

        public TypeReadResult<T> Read<T>()
        {
            return null;
        }

        public TypeReadResult<byte[]> ReadSkip(int len)
        {
            return null;
        }

        /// <summary>
        /// Searches Content from Current, so matches before the stream
        /// position are not found.
        /// </summary>
        public TypeReadResult<byte[]> ReadTo(byte[] c, bool toend = false)
        {
            // The last start tried is the one where the delimiter still fits; with 10 bytes and a
            // 3-byte delimiter, i runs to 7.
            for (var i = Current; i <= Content.Length - c.Length; i++)
            {
                var matched = true;
                for (var j = 0; j < c.Length; j++)
                {
                    if (Content[i + j] != c[j])
                    {
                        matched = false;
                        break;
                    }
                }
                if (!matched)
                    continue;
                // With Current 2, a match at 5 and a delimiter of length 3, this takes bytes 2
                // through 7 and sets the new position to 8.
                var tr = new TypeReadResult<byte[]>
                {
                    ReadAny = true,
                    Value = Content.Skip(Current).Take(i + c.Length - Current).ToArray()
                };
                BaseStream.Position = i + c.Length;
                return tr;
            }
            // No match returns null and leaves the position unchanged.
            return null;
        }

        public TypeReadResult<byte[]> ReadSome(byte[] some)
        {
            return null;
        }
    }

    public static class ReaderHelper
    {
        public static BinaryTypeReader CreateTypeReader(this byte[] by)
        {
            return new BinaryTypeReader(by);
        }
    }
}
