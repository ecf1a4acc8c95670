/*
 * Reader over content C with a current position that reads typed values, skips, reads to a marker
 * or reads given content.
 */
namespace Wellazo.IO
{
    public interface ITypeReader<C>
    {
        C Content { get; }

        int Current { get; }

        TypeReadResult<T> Read<T>();

        TypeReadResult<C> ReadSkip(int len);

        TypeReadResult<C> ReadTo(C c, bool toend);

        TypeReadResult<C> ReadSome(C some);
    }
}
