/*
 * Covariant read result holding a value and a settable ReadAny flag.
 */
namespace Wellazo.IO
{
    public interface ITypeReadResult<out T>
    {
        T Value { get; }

        bool ReadAny { get; set; }
    }
}
