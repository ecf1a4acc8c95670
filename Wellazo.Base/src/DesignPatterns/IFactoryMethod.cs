/*
 * Factory methods returning a T, either with no argument or from an argument of type U.
 */
namespace Wellazo.DesignPatterns
{
    public interface IFactoryMethod<T>
    {
        T Create();
    }
    public interface IFactoryMethod<T,U>
    {
        T Create(U arg);
    }
}
