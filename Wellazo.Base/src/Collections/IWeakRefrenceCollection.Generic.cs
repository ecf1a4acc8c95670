namespace Wellazo.Collections
{
    /// <summary>
    /// A weak-reference collection of T items.
    /// </summary>
    public interface IWeakRefrenceCollection<T> : IWeakRefrenceCollection
    {
    }
}
