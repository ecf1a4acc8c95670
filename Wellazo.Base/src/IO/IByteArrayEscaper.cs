namespace Wellazo.IO
{
    /// <summary>
    /// 字节数组转义者。
    /// </summary>
    public interface IByteArrayEscaper : IEscaper<byte[], byte>
    {
    }
}
