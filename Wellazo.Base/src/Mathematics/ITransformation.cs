/*
 * Transforms a source of type T into a U.
 */
namespace Wellazo.Mathematics
{
    public interface ITransformation<T,U>
    {
        U Transform(T source);
    }
}
