/*
 * Converts a value of type T into a value of type U.
 */
namespace Wellazo.DesignPatterns
{
    public interface IAdapter<T, U>
    {
        U Adapter(T t);
    }
}
