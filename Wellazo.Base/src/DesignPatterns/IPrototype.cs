/*
 * Clone returns a T, where T must itself implement IPrototype<T>.
 */
namespace Wellazo.DesignPatterns
{
    public interface IPrototype<T> where T : IPrototype<T>
    {
        T Clone();
    }
}
