/*
 * Two proxy contracts: one maps any object to one of the same type, one exposes an inner object.
 */
namespace Wellazo.DesignPatterns
{
    public interface IProxy
    {
        T Proxy<T>(T obj);
    }

    public interface IProxy<T>
    {
        T Inner { get; }
    }
}
