/*
 * State contract that is itself a state object and exposes a state object of type T.
 */
namespace Wellazo.DesignPatterns
{
    public interface IState<T> : IStateObject where T : IStateObject
    {
        T StateObject { get; }
    }
}
