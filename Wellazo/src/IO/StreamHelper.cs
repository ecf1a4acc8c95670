/*
 * Writes a whole byte array to a stream in one call.
 */
using System.IO;

namespace Wellazo.IO
{
    public static class StreamHelper
    {
        public static void Write(this Stream stream, byte[] datas)
        {
            stream.Write(datas, 0, datas.Length);
        }
    }
}
